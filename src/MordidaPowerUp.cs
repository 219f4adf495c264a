/*
 * Acts only when an Enemigo uses it: it lights the enemy's indicator and starts the MordidaTiburon
 * coroutine on CorrutinaUniversal, and on exit it turns the indicator off. A Jugador passed to
 * either method has no effect.
 */
using UnityEngine;

public class MordidaPowerUp : PowerUpPadre, IPowerUp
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
        if (character is Enemigo)
        {
            Enemigo enemigoMordida = (Enemigo)character;
            PWActiveEnemigoFx(enemigoMordida.indicePWUsando);

            CorrutinaUniversal.Instance.StartCoroutine(CorrutinaUniversal.Instance.MordidaTiburon());
        }
    }

    public void PowerUpExit(Character character)
    {
        if (character is Enemigo)
        {
            Enemigo enemigoMordida = (Enemigo)character;

            PWDeleteEnemigoFx(enemigoMordida.indicePWUsando);
        }
    }
}
