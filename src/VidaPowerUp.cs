/*
 * Heals the user by 100 and shows a PS_Healing effect on it. Each side has two health values: the
 * health-bar value gets 100 added with no limit here, while the Corazon value is clamped to 0–690.
 * PowerUpExit only removes the effect.
 */
using UnityEngine;

public class VidaPowerUp : PowerUpPadre, IPowerUp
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
            GameObject healing = Instantiate(VisualEffects.Instance.FindVisualEffects("PS_Healing"), GameObject.Find("Jugador").transform);
            healing.transform.localPosition = new Vector2(0f, 0f);

            HealthBar2.Instance.Health += 100f;
            // The clamp caps the heal: with Corazon at 650 the result is 690, not 750.
            vida.Instance.Corazon = Mathf.Clamp(vida.Instance.Corazon + 100f, 0f, 690f);
        }
        else if (character is Enemigo)
        {
            GameObject healing = Instantiate(VisualEffects.Instance.FindVisualEffects("PS_Healing"), GameObject.Find("Enemigo").transform);
            healing.transform.localPosition = new Vector2(0f, 0f);

            HealthBarPirates.Instance.HealthPirates += 100f;
            // The enemy's heart value follows the same 0–690 clamp as the player's.
            vidaPirates.Instance.CorazonPirates = Mathf.Clamp(vidaPirates.Instance.CorazonPirates + 100f, 0f, 690f);
        }
    }

    public void PowerUpExit(Character character)
    {
        if (character is Jugador)
        {
            Destroy(GameObject.Find("Jugador").transform.Find("PS_Healing(Clone)").gameObject);
        }
        else if (character is Enemigo)
        {
            Destroy(GameObject.Find("Enemigo").transform.Find("PS_Healing(Clone)").gameObject);
        }
    }
}
