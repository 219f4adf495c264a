/*
 * Plays a MainSlash effect on the opponent and, depending on what the opponent is doing, starts a
 * coroutine on CorrutinaUniversal. When the Jugador uses it, the checks depend on the active scene
 * name and on the enemy's usingPowerUp and lastCoroutine. When an Enemigo uses it, only the
 * player's power-up state is checked. PowerUpExit destroys the MainSlash clone by name under the
 * opponent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TumbaPowerUp : PowerUpPadre, IPowerUp
{
    float contador;
    public override void Start()
    {
        base.Start();
    }
    public override void Update() {
        base.Update();
    }

    public void PowerUpAction(Character character)
    {
        if (character is Jugador)
        {
            Enemigo enemigoTumba = FindObjectOfType<Enemigo>();
            GameObject mainSlashJugador = Instantiate(VisualEffects.Instance.FindVisualEffects("MainSlash"), GameObject.Find("Enemigo").transform);
            mainSlashJugador.transform.localPosition = new Vector2(0f, 0f);

            // Outside Level_5_Scene, the enemy's active power-up is handled only if lastCoroutine
            // is also set, and the return skips the checks below.
            if (enemigoTumba.usingPowerUp && enemigoTumba.lastCoroutine != null)
            {
                if (SceneManager.GetActiveScene().name != "Level_5_Scene")
                {
                    CorrutinaUniversal.Instance.StartCoroutine(CorrutinaUniversal.Instance.WaitEnemySlash(enemigoTumba));
                    return;
                }
            }

            // In Level_5_Scene, usingPowerUp alone is enough, without lastCoroutine.
            if (SceneManager.GetActiveScene().name == "Level_5_Scene" && enemigoTumba.usingPowerUp)
            {
                CorrutinaUniversal.Instance.StartCoroutine(CorrutinaUniversal.Instance.WaitEnemySlash(enemigoTumba));
                return;
            }

            if(SceneManager.GetActiveScene().name=="Level_5_Scene" && !enemigoTumba.usingPowerUp)
            {
                // For example, in Level_5_Scene with victoriasJugador 1 and forward 2 on
                // aguaTiburonFX(Clone), RetirarOlaAgua starts. With victoriasJugador 0 the &&
                // stops before the lookup, so the water object need not exist.
                if(RoundManager.Instance.victoriasJugador == 1 && GameObject.Find("GameZone").transform.Find("aguaTiburonFX(Clone)").gameObject.GetComponent<Animator>().GetInteger("forward") > 0)
                {
                    CorrutinaUniversal.Instance.StartCoroutine(CorrutinaUniversal.Instance.RetirarOlaAgua());
                    return;
                }
            }
            
        }
        else if (character is Enemigo)
        {
            GameObject mainSlashEnemigo = Instantiate(VisualEffects.Instance.FindVisualEffects("MainSlash"), GameObject.Find("Jugador").transform);
            mainSlashEnemigo.transform.localPosition = new Vector2(0f, 0f);

            // The enemy-side check has no scene condition and needs no return, since nothing
            // follows it.
            if (Jugador.Instance.usingPowerUp && Jugador.Instance.lastCoroutine != null)
            {
                CorrutinaUniversal.Instance.StartCoroutine(CorrutinaUniversal.Instance.WaitJugadorSlash());
            }
        }
    }

    public void PowerUpExit(Character character)
    {
        if (character is Jugador)
        {
            Destroy(GameObject.Find("Enemigo").transform.Find("MainSlash(Clone)").gameObject);
        }
        else if (character is Enemigo)
        {
            Destroy(GameObject.Find("Jugador").transform.Find("MainSlash(Clone)").gameObject);
        }
    }
}
