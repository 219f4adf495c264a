/*
 * Sets a flag on the Disco that records which side used the power-up, and places a MocoEffect aura
 * 0.87 units above the opposing character. PowerUpExit hands the undo work to the MocoExit
 * coroutine on CorrutinaUniversal and then turns off the user's power-up indicator. StartCoroutine
 * runs MocoExit up to its first yield before the indicator line runs.
 */
using UnityEngine;

public class MocoPowerUp : PowerUpPadre, IPowerUp
{
    public override void Start()
    {
        base.Start();
    }
    public override void Update()
    {
        base.Update();
    }

    public void PowerUpAction(Character character)
    {
        if (character is Jugador)
        {
            // The flag goes on the disco, not on a character, while the aura is attached to the
            // opponent, here the Enemigo object.
            FindObjectOfType<Disco>().mocoPWJugador = true;

            GameObject mocoAuraJugador = Instantiate(VisualEffects.Instance.FindVisualEffects("MocoEffect"), GameObject.Find("Enemigo").transform);
            mocoAuraJugador.transform.localPosition = new Vector2(0f, 0.87f);
            PWActiveJugadorFx(Jugador.Instance.indicePWUsando);
        }
        else if (character is Enemigo)
        {
            Enemigo enemigoMoco = (Enemigo)character;
            FindObjectOfType<Disco>().mocoPWEnemigo = true;

            GameObject mocoAuraEnemigo = Instantiate(VisualEffects.Instance.FindVisualEffects("MocoEffect"), GameObject.Find("Jugador").transform);
            mocoAuraEnemigo.transform.localPosition = new Vector2(0f, 0.87f);
            PWActiveEnemigoFx(enemigoMoco.indicePWUsando);
        }
    }

    public void PowerUpExit(Character character)
    {
        // The coroutine runs on the CorrutinaUniversal instance rather than on this component, so
        // its lifetime does not depend on this power-up object.
        CorrutinaUniversal.Instance.StartCoroutine(CorrutinaUniversal.Instance.MocoExit(character));
        if (character is Jugador)
        {
            PWDeleteJugadorFx(Jugador.Instance.indicePWUsando);
        }
        else if (character is Enemigo)
        {
            Enemigo enemigoMoco = (Enemigo)character;
            PWDeleteEnemigoFx(enemigoMoco.indicePWUsando);
        }
    }
}
