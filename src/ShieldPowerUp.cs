/*
 * Shows a ShieldFX effect on the user's side and removes it on exit. The Jugador's shield is
 * parented to the object named P2 and raised one unit. The Enemigo's shield is parented to P1,
 * lowered one unit and turned 180 degrees about z. PowerUpExit finds the effect by its clone name
 * under the same parent, so the P1/P2 pairing must match between the two methods.
 */
using UnityEngine;

public class ShieldPowerUp : PowerUpPadre, IPowerUp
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
            GameObject shieldJugador = Instantiate(VisualEffects.Instance.FindVisualEffects("ShieldFX"), GameObject.Find("P2").transform);
            shieldJugador.transform.localPosition = new Vector2(0f, 0f);
            // The position is reset to the origin first and then offset, giving a final local
            // position of (0, 1).
            shieldJugador.transform.localPosition = new Vector2(shieldJugador.transform.localPosition.x, shieldJugador.transform.localPosition.y + 1f);
            PWActiveJugadorFx(Jugador.Instance.indicePWUsando);
        }
        else if (character is Enemigo)
        {
            Enemigo enemigoShield = (Enemigo)character;
            GameObject shieldEnemigo = Instantiate(VisualEffects.Instance.FindVisualEffects("ShieldFX"), GameObject.Find("P1").transform);
            shieldEnemigo.transform.localPosition = new Vector2(0f, 0f);
            // This gives the enemy's shield a final local position of (0, -1), mirroring the
            // player's.
            shieldEnemigo.transform.localPosition = new Vector2(shieldEnemigo.transform.localPosition.x, shieldEnemigo.transform.localPosition.y - 1f);
            // The 180-degree turn about z flips this shield relative to the player's.
            shieldEnemigo.transform.localRotation = Quaternion.Euler(shieldEnemigo.transform.localRotation.x, shieldEnemigo.transform.localRotation.y, 180f);
            PWActiveEnemigoFx(enemigoShield.indicePWUsando);
        }
    }

    public void PowerUpExit(Character character)
    {
        if (character is Jugador)
        {
            PWDeleteJugadorFx(Jugador.Instance.indicePWUsando);
            Destroy(GameObject.Find("P2").transform.Find("ShieldFX(Clone)").gameObject);
        }
        else if (character is Enemigo)
        {
            Enemigo enemigoShield = (Enemigo)character;
            PWDeleteEnemigoFx(enemigoShield.indicePWUsando);
            Destroy(GameObject.Find("P1").transform.Find("ShieldFX(Clone)").gameObject);
        }
    }
}
