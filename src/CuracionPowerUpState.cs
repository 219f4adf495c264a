/*
 * A power-up state whose wait is a fixed one second of frame time rather than a random draw; after
 * that, each update where the enemy is not using a power-up asks it to launch the one in its slot.
 */
using UnityEngine;

public class CuracionPowerUpState : IPowerUpState
{
    private Enemigo enemigo;

    private int indice;

    private float timer;

    private float contador;

    public void PowerUpEnter(Enemigo enemigo, int indice)
    {
        this.enemigo = enemigo;
        this.indice = indice;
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

        if (contador >= 1 && !enemigo.usingPowerUp)
        {
            enemigo.LanzarPowerUp(indice);
        }

    }

}
