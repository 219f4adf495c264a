/*
 * A round state: entering starts RoundManager's opening coroutine. During play, a drop to zero
 * hearts on either side starts the corresponding victory sequence once.
 */
using UnityEngine;

public class Round3 : IRound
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

            // One flag guards both endings, so once either has started, the other side reaching
            // zero later starts nothing.
            if (controlCorrutina)
            {
                RoundManager.Instance.StartCoroutine(RoundManager.Instance.FinalSecuencialVictoriaJugador());

                controlCorrutina = false;
            }

        }
    }
}
