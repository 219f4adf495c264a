/*
 * Enlarges a character while the power-up lasts and undoes it afterwards. PowerUpAction raises the
 * scale range on the character's EscalaBaseTrapecio, sets IsBig, and then, depending on whether
 * the character is the Jugador or an Enemigo, changes its movement limits, parents a Smoke effect
 * to the matching scene object and lights its power-up indicator. PowerUpExit reverses each step,
 * so it expects PowerUpAction to have run first on the same character: it reads the limits saved
 * there and finds the Smoke clone by name.
 */
using UnityEngine;

public class CrecerPowerUp : PowerUpPadre, IPowerUp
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
        // The pair 0.8/0.65 replaces the 0.4/0.25 that PowerUpExit writes back, raising both ends
        // of the scale range.
        character.GetComponent<EscalaBaseTrapecio>().max = 0.8f;
        character.GetComponent<EscalaBaseTrapecio>().min = 0.65f;

        character.IsBig = true;

        if (character is Jugador)
        {
            Jugador jugadorCrecer = (Jugador)character;
            // The old vertical limits are saved before they change, because PowerUpExit restores
            // them from these copies; for the Jugador only the vertical limits go through setters.
            jugadorCrecer.SetAntiguoLimitesInferior(jugadorCrecer.GetLimites().Abajo);
            jugadorCrecer.SetAntiguoLimitesSuperior(jugadorCrecer.GetLimites().Arriba);
            // The player's vertical band shrinks by one unit at each end: with Abajo -4 and Arriba
            // 4 the new limits are -3 and 3.
            jugadorCrecer.SetLimitesInferior(jugadorCrecer.GetLimites().Abajo + 1f);
            jugadorCrecer.SetLimitesSuperior(jugadorCrecer.GetLimites().Arriba - 1f);
            // The Jugador's horizontal limits are Transforms that are moved in place. Each right
            // marker shifts one unit left and each left marker one unit right, and PowerUpExit
            // shifts them back by the same amount instead of restoring a saved value.
            jugadorCrecer.GetLimitesDerecho()[0].position = new Vector2(jugadorCrecer.GetLimitesDerecho()[0].position.x - 1f, jugadorCrecer.GetLimitesDerecho()[0].position.y);
            jugadorCrecer.GetLimitesDerecho()[1].position = new Vector2(jugadorCrecer.GetLimitesDerecho()[1].position.x - 1f, jugadorCrecer.GetLimitesDerecho()[1].position.y);
            jugadorCrecer.GetLimitesIzquierdo()[0].position = new Vector2(jugadorCrecer.GetLimitesIzquierdo()[0].position.x + 1f, jugadorCrecer.GetLimitesIzquierdo()[0].position.y);
            jugadorCrecer.GetLimitesIzquierdo()[1].position = new Vector2(jugadorCrecer.GetLimitesIzquierdo()[1].position.x + 1f, jugadorCrecer.GetLimitesIzquierdo()[1].position.y);
            // The effect is parented to the scene object named Jugador, not to the character
            // argument. PowerUpExit finds it again under that object by the name Smoke(Clone).
            GameObject crecerJugador = Instantiate(VisualEffects.Instance.FindVisualEffects("Smoke"), GameObject.Find("Jugador").transform);
            crecerJugador.transform.localPosition = new Vector2(0f, 0f);
            PWActiveJugadorFx(jugadorCrecer.indicePWUsando);
        }
        else if (character is Enemigo)
        {
            Enemigo enemigoCrecer = (Enemigo)character;
            enemigoCrecer.SetAntiguoLimitesInferior(enemigoCrecer.GetLimites().Abajo);
            enemigoCrecer.SetAntiguoLimitesSuperior(enemigoCrecer.GetLimites().Arriba);
            enemigoCrecer.SetAntiguoLimitesIzquierdo(enemigoCrecer.GetLimites().Izquierda);
            enemigoCrecer.SetAntiguoLimitesDerecho(enemigoCrecer.GetLimites().Derecha);
            // The enemy's vertical limits move outward: with Abajo 1 and Arriba 5 they become 0
            // and 6. Its left and right limits each move one unit inward.
            enemigoCrecer.SetLimitesInferior(enemigoCrecer.GetLimites().Abajo - 1f);
            enemigoCrecer.SetLimitesSuperior(enemigoCrecer.GetLimites().Arriba + 1f);
            enemigoCrecer.SetLimitesIzquierdo(enemigoCrecer.GetLimites().Izquierda + 1f);
            enemigoCrecer.SetLimitesDerecho(enemigoCrecer.GetLimites().Derecha - 1f);
            GameObject crecerEnemigo = Instantiate(VisualEffects.Instance.FindVisualEffects("Smoke"), GameObject.Find("Enemigo").transform);
            crecerEnemigo.transform.localPosition = new Vector2(0f, 0f);
            PWActiveEnemigoFx(enemigoCrecer.indicePWUsando);
        }
    }

    public void PowerUpExit(Character character)
    {
        // These are fixed values, not saved ones, so after exit the range is 0.4/0.25 whatever it
        // was before PowerUpAction.
        character.GetComponent<EscalaBaseTrapecio>().max = 0.4f;
        character.GetComponent<EscalaBaseTrapecio>().min = 0.25f;

        character.IsBig = false;

        if (character is Jugador)
        {
            Jugador jugadorCrecer = (Jugador)character;
            jugadorCrecer.SetLimitesInferior(jugadorCrecer.GetAntiguoLimitesInferior());
            jugadorCrecer.SetLimitesSuperior(jugadorCrecer.GetAntiguoLimitesSuperior());
            jugadorCrecer.GetLimitesDerecho()[0].position = new Vector2(jugadorCrecer.GetLimitesDerecho()[0].position.x + 1f, jugadorCrecer.GetLimitesDerecho()[0].position.y);
            jugadorCrecer.GetLimitesDerecho()[1].position = new Vector2(jugadorCrecer.GetLimitesDerecho()[1].position.x + 1f, jugadorCrecer.GetLimitesDerecho()[1].position.y);
            jugadorCrecer.GetLimitesIzquierdo()[0].position = new Vector2(jugadorCrecer.GetLimitesIzquierdo()[0].position.x - 1f, jugadorCrecer.GetLimitesIzquierdo()[0].position.y);
            jugadorCrecer.GetLimitesIzquierdo()[1].position = new Vector2(jugadorCrecer.GetLimitesIzquierdo()[1].position.x - 1f, jugadorCrecer.GetLimitesIzquierdo()[1].position.y);

            // Requires the Smoke(Clone) child created in PowerUpAction: without it, Transform.Find
            // returns null and reading gameObject throws.
            Destroy(GameObject.Find("Jugador").transform.Find("Smoke(Clone)").gameObject);

            PWDeleteJugadorFx(jugadorCrecer.indicePWUsando);
        }
        else if (character is Enemigo)
        {
            Enemigo enemigoCrecer = (Enemigo)character;
            // All four enemy limits are restored from the copies saved in PowerUpAction.
            enemigoCrecer.SetLimitesInferior(enemigoCrecer.GetAntiguoLimitesInferior());
            enemigoCrecer.SetLimitesSuperior(enemigoCrecer.GetAntiguoLimitesSuperior());
            enemigoCrecer.SetLimitesIzquierdo(enemigoCrecer.GetAntiguoLimitesIzquierdo());
            enemigoCrecer.SetLimitesDerecho(enemigoCrecer.GetAntiguoLimitesDerecho());

            Destroy(GameObject.Find("Enemigo").transform.Find("Smoke(Clone)").gameObject);
            PWDeleteEnemigoFx(enemigoCrecer.indicePWUsando);
        }
    }
}
