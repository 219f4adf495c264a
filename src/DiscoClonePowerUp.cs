/*
 * Spawns three disco clones for whoever triggers it and removes them all when it ends. For the
 * Jugador the clones are scattered at random inside limits from PowerUpsManager, and the scene's
 * Enemigo is switched to DefenseState and flagged onDiscoClone. For an Enemigo the clones start
 * stacked on the real Disco with zero velocity, and the enemy flags itself. PowerUpExit destroys
 * every object tagged DiscoClone and clears the same flags.
 */
using UnityEngine;

public class DiscoClonePowerUp : PowerUpPadre, IPowerUp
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
            for (int i = 0; i < 3; i++)
            {
                GameObject jugadorDC = Instantiate(VisualEffects.Instance.FindVisualEffects("DiscoCloneFX"), GameObject.Find("GameZone").transform);
                // jugadorUsing and enemigoUsing tell each clone's DiscoClone component which side
                // spawned it.
                jugadorDC.GetComponent<DiscoClone>().jugadorUsing = true;

                // x is drawn between the first two entries of the enemy limits. y is drawn between
                // entry 2 of the player limits and entry 3 of the enemy limits. The float
                // Random.Range includes both ends.
                jugadorDC.transform.localPosition = new Vector2(Random.Range(PowerUpsManager.Instance.GetLimitesEnemigo()[0], PowerUpsManager.Instance.GetLimitesEnemigo()[1]), Random.Range(PowerUpsManager.Instance.GetLimitesJugador()[2], PowerUpsManager.Instance.GetLimitesEnemigo()[3]));
                GameObject efectoHumoClone = Instantiate(VisualEffects.Instance.FindVisualEffects("Smoke 1"), jugadorDC.transform);
                efectoHumoClone.transform.localPosition = new Vector2(0f, 0f);
            }
            // The enemy is fetched by scene name because this branch acts on the opponent, not on
            // the character argument.
            Enemigo enemigoDCJugador = GameObject.Find("Enemigo").GetComponent<Enemigo>();
            enemigoDCJugador.CambiarEstado(new DefenseState());
            enemigoDCJugador.onDiscoClone = true;
        }
        else if (character is Enemigo)
        {
            Enemigo enemigoDC = (Enemigo)character;
            PWActiveEnemigoFx(enemigoDC.indicePWUsando);

            for (int i = 0; i < 3; i++)
            {
                GameObject enemigoDc = Instantiate(VisualEffects.Instance.FindVisualEffects("DiscoCloneFX"), GameObject.Find("GameZone").transform);
                enemigoDc.GetComponent<DiscoClone>().enemigoUsing = true;

                Transform disco = GameObject.Find("Disco").transform;
                // All three clones copy the disco's local position and so start on one spot. The
                // values line up only while Disco is also a child of GameZone.
                enemigoDc.transform.localPosition = disco.localPosition;
                enemigoDc.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            }
            enemigoDC.onDiscoClone = true;
            enemigoDC.enemyUsingDiscoClone = true;
        }
    }

    public void PowerUpExit(Character character)
    {
        // Clones are found by tag, so every DiscoClone in the scene is removed whichever side
        // spawned it. With none found the loop does nothing.
        GameObject[] clones = GameObject.FindGameObjectsWithTag("DiscoClone");

        if (clones.Length != 0)
        {
            for (int i = 0; i < clones.Length; i++)
            {
                Destroy(clones[i].gameObject);
            }
        }

        if (character is Jugador)
        {
            PWDeleteJugadorFx(Jugador.Instance.indicePWUsando);
            GameObject.Find("Enemigo").GetComponent<Enemigo>().onDiscoClone = false;
        }
        else if (character is Enemigo)
        {
            Enemigo enemigoDC = (Enemigo)character;
            PWDeleteEnemigoFx(enemigoDC.indicePWUsando);
            enemigoDC.onDiscoClone = false;
            enemigoDC.enemyUsingDiscoClone = false;
        }
    }
}
