/*
 * Holds shared coroutines that other scripts start to time the end of effects and power-ups,
 * reached through a lazily found instance. Most wait half a second of real time, unaffected by
 * Time.timeScale. Each then finishes an effect by setting an Animator parameter, destroying an
 * effect clone, clearing a Disco flag or ending a character's power-up. Effects are located by
 * their Instantiate names ending in (Clone).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class CorrutinaUniversal : MonoBehaviour
{
    //instancia Singleton
    private static CorrutinaUniversal instance;

    //referencia al objeto unico de esta clase
    public static CorrutinaUniversal Instance
    {
        get
        {
            // Caches the first CorrutinaUniversal found. Unity's null check also reports a
            // destroyed object as null, so a fresh one is searched for after a scene change.
            if (instance == null)
            {
                instance = FindObjectOfType<CorrutinaUniversal>();
            }
            return instance;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public IEnumerator RetirarOlaAgua()
    {
        yield return new WaitForSecondsRealtime(0.5f);

        // Only sets the origin parameter; this coroutine does not destroy the water clone.
        GameObject.Find("GameZone").transform.Find("aguaTiburonFX(Clone)").gameObject.GetComponent<Animator>().SetInteger("origin", 1);
    }

    public IEnumerator WaitEnemySlash(Enemigo enemigo)
    {
        yield return new WaitForSecondsRealtime(0.5f);
        // When lastCoroutine is null, nothing is stopped and EndingPowerUp is not called.
        // Otherwise the stored coroutine is halted first, so its remaining steps never run, and
        // EndingPowerUp follows.
        if (enemigo.lastCoroutine != null)
        {
            enemigo.StopCoroutine(enemigo.lastCoroutine);
            enemigo.EndingPowerUp();
        }
    }

    public IEnumerator WaitJugadorSlash()
    {
        yield return new WaitForSecondsRealtime(0.5f);
        if (Jugador.Instance.lastCoroutine != null)
        {
            Jugador.Instance.StopCoroutine(Jugador.Instance.lastCoroutine);
            Jugador.Instance.EndingPowerUp();
        }
    }

    public IEnumerator MocoExit(Character character)
    {
        if (character is Jugador)
        {
            // The Jugador's moco effect sits under the Enemigo object. Clearing mocoPWJugador
            // afterwards makes later puck hits on the Enemigo go back to the 20-unit cap in
            // Disco.OnCollisionEnter2D.
            GameObject.Find("Enemigo").transform.Find("MocoEffect(Clone)").GetComponentInChildren<Animator>().SetTrigger("mocoFinish");
            yield return new WaitForSecondsRealtime(0.5f);
            FindObjectOfType<Disco>().mocoPWJugador = false;
            Destroy(GameObject.Find("Enemigo").transform.Find("MocoEffect(Clone)").gameObject);
        }
        else if (character is Enemigo)
        {
            GameObject.Find("Jugador").transform.Find("MocoEffect(Clone)").GetComponentInChildren<Animator>().SetTrigger("mocoFinish");
            yield return new WaitForSecondsRealtime(0.5f);
            FindObjectOfType<Disco>().mocoPWEnemigo = false;
            Destroy(GameObject.Find("Jugador").transform.Find("MocoEffect(Clone)").gameObject);
        }
        // This last yield adds one frame before the coroutine ends; for a Character of neither
        // type it is the only step.
        yield return null;
    }

    public IEnumerator CallSandiaWait(string animacion, float duracion)
    {
        // Uses scaled WaitForSeconds, so the 2.5 s delay before RoundManager.CallSandia stretches
        // or halts with Time.timeScale.
        yield return new WaitForSeconds(2.5f);
        RoundManager.Instance.CallSandia(animacion, duracion);
    }

    /// <summary>
    /// The Jugador uses the Lian effect variant and the Enemigo the plain one. Each gets
    /// coletazoExit = 1, and its clone under GameZone is destroyed 0.5 s later; TintaExit follows
    /// the same pattern.
    /// </summary>
    public IEnumerator ColetazoExit(Character character)
    {
        if (character is Jugador)
        {
            GameObject.Find("GameZone").transform.Find("ColetazoLianFX(Clone)").GetComponentInChildren<Animator>().SetInteger("coletazoExit", 1);
            yield return new WaitForSecondsRealtime(0.5f);
            Destroy(GameObject.Find("GameZone").transform.Find("ColetazoLianFX(Clone)").gameObject);
        }
        else if (character is Enemigo)
        {
            GameObject.Find("GameZone").transform.Find("ColetazoFX(Clone)").GetComponentInChildren<Animator>().SetInteger("coletazoExit", 1);
            yield return new WaitForSecondsRealtime(0.5f);
            Destroy(GameObject.Find("GameZone").transform.Find("ColetazoFX(Clone)").gameObject);
        }
        yield return null;
    }


    public IEnumerator TintaExit(Character character)
    {
        if (character is Jugador)
        {
            GameObject.Find("GameZone").transform.Find("TintaLianFX(Clone)").GetComponentInChildren<Animator>().SetInteger("tintaExit", 1);
            yield return new WaitForSecondsRealtime(0.5f);
            Destroy(GameObject.Find("GameZone").transform.Find("TintaLianFX(Clone)").gameObject);
        }
        else if (character is Enemigo)
        {
            GameObject.Find("GameZone").transform.Find("TintaFX(Clone)").GetComponentInChildren<Animator>().SetInteger("tintaExit", 1);
            yield return new WaitForSecondsRealtime(0.5f);
            Destroy(GameObject.Find("GameZone").transform.Find("TintaFX(Clone)").gameObject);
        }
        yield return null;
    }
    public IEnumerator MordidaTiburon()
    {
        // Three bites spawn 0.5 s apart. Each appears at a fresh random point with x between the
        // left and right limits and y from 2 below the lower limit up to the upper limit.
        Instantiate(VisualEffects.Instance.FindVisualEffects("mordidaTiburonFX"),
        new Vector2(UnityEngine.Random.Range(PowerUpsManager.Instance.GetLimiteIzquierdo(), PowerUpsManager.Instance.GetLimiteDerecho())
        , UnityEngine.Random.Range(PowerUpsManager.Instance.GetLimiteAbajo() - 2, PowerUpsManager.Instance.GetLimiteArriba())), Quaternion.identity);

        yield return new WaitForSecondsRealtime(0.5f);

        Instantiate(VisualEffects.Instance.FindVisualEffects("mordidaTiburonFX"),
            new Vector2(UnityEngine.Random.Range(PowerUpsManager.Instance.GetLimiteIzquierdo(), PowerUpsManager.Instance.GetLimiteDerecho())
            , UnityEngine.Random.Range(PowerUpsManager.Instance.GetLimiteAbajo() - 2, PowerUpsManager.Instance.GetLimiteArriba())), Quaternion.identity);

        yield return new WaitForSecondsRealtime(0.5f);

        Instantiate(VisualEffects.Instance.FindVisualEffects("mordidaTiburonFX"),
              new Vector2(UnityEngine.Random.Range(PowerUpsManager.Instance.GetLimiteIzquierdo(), PowerUpsManager.Instance.GetLimiteDerecho())
              , UnityEngine.Random.Range(PowerUpsManager.Instance.GetLimiteAbajo() - 2, PowerUpsManager.Instance.GetLimiteArriba())), Quaternion.identity);
    }

    public IEnumerator FlashingDamage(Jugador jugador)
    {
        jugador.GetComponent<SpriteRenderer>().color = Color.red;
        yield return new WaitForSeconds(.2f);
        jugador.GetComponent<SpriteRenderer>().color = Color.white;
    }

    public IEnumerator AguaTiburonFXDamage(Jugador jugador)
    {
        // The condition is checked only between passes, and each pass takes 0.4 scaled seconds.
        // For example, contact lasting 1 s gives HitVidaLian(5) calls at 0, 0.4 and 0.8 s, and the
        // loop also stops once Corazon is 0.
        while (jugador.aguaTiburonContact == true && vida.Instance.Corazon > 0)
        {
            vida.Instance.HitVidaLian(5);
            jugador.GetComponent<SpriteRenderer>().color = Color.red;
            yield return new WaitForSeconds(0.2f);
            jugador.GetComponent<SpriteRenderer>().color = Color.white;
            yield return new WaitForSeconds(0.2f);
        }
    }
}
