/*
 * A round state: Enter starts RoundManager's opening sequence and arms a one-shot flag. During
 * starts the enemy-victory ending when vida's hearts reach zero, otherwise the player-victory
 * ending when vidaPirates' hearts do.
 */
using UnityEngine;

public class Round1 : IRound
{
    private bool controlCorrutina;
    public void During()
    {
        if (vida.Instance.Corazon <= 0)
        {

            // Cleared once the coroutine starts, so it begins a single time instead of every
            // frame.
            if (controlCorrutina)
            {
                RoundManager.Instance.StartCoroutine(RoundManager.Instance.FinalSecuencialVictoriaEnemigo());

                controlCorrutina = false;
            }

        }
        else if (vidaPirates.Instance.CorazonPirates <= 0)
        {
            
            if (controlCorrutina)
            {
                RoundManager.Instance.StartCoroutine(RoundManager.Instance.FinalSecuencialVictoriaJugador());
                
                controlCorrutina = false;
            }

        }
    }

    public void Enter()
    {
        RoundManager.Instance.StartCoroutine(RoundManager.Instance.InicioSecuencial());

        controlCorrutina = true;
    }

    public void Exit()
    {
        
    }
}
