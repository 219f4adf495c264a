/*
 * Slows the opponent of whoever uses it and lifts the slow on exit. Against the enemy it saves the
 * enemy's maximum speed and caps it at 2. Against the player it sets Jugador.lag to 0.8. In both
 * cases a Slowly effect is parented to the slowed character, and PowerUpExit finds it by its clone
 * name and destroys it.
 */
using UnityEngine;

public class LentitudPowerUp : PowerUpPadre, IPowerUp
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
            Enemigo enemigoPariaLento = FindObjectOfType<Enemigo>();
            // The old maximum speed must be saved before it is overwritten, because PowerUpExit
            // restores it through GetAntiguaVelocidad.
            enemigoPariaLento.SetAntiguaVelocidad(enemigoPariaLento.GetMaximaVelocidad());
            enemigoPariaLento.SetMaximaVelocidad(2f);
            GameObject lento = Instantiate(VisualEffects.Instance.FindVisualEffects("Slowly"), GameObject.Find("Enemigo").transform);
            lento.transform.localPosition = new Vector2(0f, 0f);
            PWActiveJugadorFx(Jugador.Instance.indicePWUsando);
        }
        else if (character is Enemigo)
        {
            Enemigo enemigoLento = (Enemigo)character;
            // The player is slowed through a lag value, not a speed cap. Exit resets lag to 0
            // rather than to a saved value.
            Jugador.Instance.lag = 0.8f;
            GameObject lento = Instantiate(VisualEffects.Instance.FindVisualEffects("Slowly"), GameObject.Find("Jugador").transform);
            lento.transform.localPosition = new Vector2(0f, 0f);
            PWActiveEnemigoFx(enemigoLento.indicePWUsando);
        }
    }

    public void PowerUpExit(Character character)
    {
        if (character is Jugador)
        {
            Enemigo enemigoPariaRapido = FindObjectOfType<Enemigo>();
            enemigoPariaRapido.SetMaximaVelocidad(enemigoPariaRapido.GetAntiguaVelocidad());
            // Expects the Slowly(Clone) child made in PowerUpAction to still exist under the
            // Enemigo object.
            Destroy(GameObject.Find("Enemigo").transform.Find("Slowly(Clone)").gameObject);
            PWDeleteJugadorFx(Jugador.Instance.indicePWUsando);
        }
        else if (character is Enemigo)
        {
            Enemigo enemigoLento = (Enemigo)character;
            Jugador.Instance.lag = 0f;
            Destroy(GameObject.Find("Jugador").transform.Find("Slowly(Clone)").gameObject);
            PWDeleteEnemigoFx(enemigoLento.indicePWUsando);
        }
    }
}
