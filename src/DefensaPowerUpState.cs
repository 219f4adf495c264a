/*
 * A power-up state that, once entered, draws a one-to-four-second wait, accumulates frame time,
 * and then requests a launch of its slot's power-up on each update while the enemy has none in
 * use.
 */
using UnityEngine;

public class DefensaPowerUpState : IPowerUpState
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
