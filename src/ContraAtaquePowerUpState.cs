/*
 * A power-up state that, once entered, waits a random one to four seconds of frame time and then,
 * on every update where the enemy is not using a power-up, asks it to launch the one in its slot.
 */
using UnityEngine;

public class ContraAtaquePowerUpState : IPowerUpState
{
    private Enemigo enemigo;

    private int indice;

    private float timer;

    private float contador;

    public void PowerUpEnter(Enemigo enemigo, int indice)
    {
        this.enemigo = enemigo;
        this.indice = indice;
        timer = Random.Range(1f, 4f);
    }

    public void PowerUpUpdate()
    {
        Contador();

    }
    public void PowerUpExit()
    {

    }
    private void Contador()
    {
        contador += Time.deltaTime;

        if (contador >= timer && !enemigo.usingPowerUp)
        {
            enemigo.LanzarPowerUp(indice);
        }

    }

}
