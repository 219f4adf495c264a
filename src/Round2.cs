/*
 * A round state that starts the opening sequence on entry, then watches both heart counts. It
 * starts the matching victory coroutine only once, guarded by a flag armed in Enter.
 */
using UnityEngine;

public class Round2 : IRound
{
    private bool controlCorrutina;
    public void Enter()
    {

        RoundManager.Instance.StartCoroutine(RoundManager.Instance.InicioSecuencial());

        controlCorrutina = true;

    }

    public void Exit()
    {

    }
    public void During()
    {
        // Checked first, so if both sides reach zero in the same frame, the enemy-victory ending
        // is the one that starts.
        if (vida.Instance.Corazon <= 0)
        {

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
}
