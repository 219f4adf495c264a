/*
 * A power-up state with no timer: each update runs the enemy's healing check, then defense and
 * counter-attack, then attack.
 */
using UnityEngine;

public class PasivoPowerUpState : IPowerUpState
{
    private Enemigo enemigo;

    public void PowerUpEnter(Enemigo enemigo, int indice)
    {
        this.enemigo = enemigo;
    }

    public void PowerUpUpdate()
    {
        enemigo.ModoCuracion();

        enemigo.ModoDefensaYContraAtaque();

        enemigo.ModoAtaque();

    }
    public void PowerUpExit()
    {

    }
}
