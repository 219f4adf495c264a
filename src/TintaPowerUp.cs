/*
 * Covers the play area with ink. The Jugador spawns TintaLianFX under GameZone and marks the
 * scene's Enemigo as mareadoPowerUp, while an Enemigo spawns TintaFX. PowerUpExit destroys neither
 * effect itself: it starts the TintaExit coroutine with the character, then clears the enemy flag
 * and the indicator.
 */
using UnityEngine;

public class TintaPowerUp : PowerUpPadre, IPowerUp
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
            PWActiveJugadorFx(Jugador.Instance.indicePWUsando);

            Instantiate(VisualEffects.Instance.FindVisualEffects("TintaLianFX"), GameObject.Find("GameZone").transform);

            // The player-used branch sets this flag, but the enemy-used branch sets no matching
            // flag on the player.
            GameObject.Find("Enemigo").GetComponent<Enemigo>().mareadoPowerUp = true;
        }
        else if (character is Enemigo)
        {
            Enemigo enemigoTinta = (Enemigo)character;
            PWActiveEnemigoFx(enemigoTinta.indicePWUsando);

            Instantiate(VisualEffects.Instance.FindVisualEffects("TintaFX"), GameObject.Find("GameZone").transform);
        }
    }

    public void PowerUpExit(Character character)
    {
        CorrutinaUniversal.Instance.StartCoroutine(CorrutinaUniversal.Instance.TintaExit(character));

        if (character is Jugador)
        {
            GameObject.Find("Enemigo").GetComponent<Enemigo>().mareadoPowerUp = false;
            PWDeleteJugadorFx(Jugador.Instance.indicePWUsando);
        }
        else if (character is Enemigo)
        {
            Enemigo enemigoTinta = (Enemigo)character;
            PWDeleteEnemigoFx(enemigoTinta.indicePWUsando);
        }
    }
}
