/*
 * Runs a best-of-three match as a state machine of IRound objects. Start enters Round1, Update
 * forwards each frame to the current round's During, and CambiarRound calls Exit on the old round
 * before Enter on the new one. InicioSecuencial resets the field and power-ups, runs the countdown
 * and banner, then unlocks play. The two FinalSecuencial coroutines count a win, award medals,
 * show posters, refill both lives and move to Round2 or Round3, or end the match at two wins.
 * Per-enemy animations and poster placement are chosen from Enemigo.GetNivel, levels 1 to 5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class RoundManager : MonoBehaviour
{
    private static RoundManager instance;

    /// <summary>
    /// Looks up the scene's RoundManager with FindObjectOfType on first use and caches it; the
    /// result stays null if none exists.
    /// </summary>
    public static RoundManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<RoundManager>();
            }
            return instance;
        }
    }

    // audios
    public AudioClip winSound;
    public AudioClip loseSound;
    public AudioClip RisaBoba;
    /// <summary>
    /// Taken from this GameObject in Start; the final-poster coroutines set its clip to winSound or
    /// loseSound before playing.
    /// </summary>
    private AudioSource FuenteAudio;

    /// <summary>
    /// Win counters for each side: reaching 2 ends the match, and a score of 1-0 or 1-1 decides
    /// whether Round2 or Round3 comes next.
    /// </summary>
    public int victoriasJugador { get; set; }
    public int victoriasEnemigo{ get; set; }

    /// <summary>
    /// Null until Start calls CambiarRound, so Update depends on Start having run first.
    /// </summary>
    private IRound roundActual;

    /// <summary>
    /// Poster prefabs picked at random. Because the last pick is filtered out, once a poster has
    /// been shown its list needs another entry to choose from.
    /// </summary>
    [SerializeField] List<GameObject> listaPosterJugador;
    [SerializeField] List<GameObject> listaPosterEnemigo;

    /// <summary>
    /// Last poster shown for each side, null until the first pick; used to avoid showing the same
    /// poster twice in a row.
    /// </summary>
    GameObject historialPosterJugador;
    GameObject historialPosterEnemigo;

    [SerializeField] GameObject cartelVictoria;
    [SerializeField] GameObject cartelDerrota;

    [SerializeField] GameObject medallaJugador1;
    [SerializeField] GameObject medallaJugador2;
    [SerializeField] GameObject medallaEnemigo1;
    [SerializeField] GameObject medallaEnemigo2;

    [SerializeField] GameObject disco;
    [SerializeField] GameObject enemigo;

    [SerializeField] GameObject sandia;

    /// <summary>
    /// Set when either side reaches its second win. It switches the end-of-round coroutines from
    /// the next-round path to the end-of-match path.
    /// </summary>
    bool juegoTerminado;

    // datos para el comportamiento del jefe nivel
    bool tiburonTransformacion;

    /// <summary>
    /// Round1.Enter runs inside CambiarRound before the fields below are reset, so it sees their
    /// default values.
    /// </summary>
    void Start()
    {
        FuenteAudio = this.GetComponent<AudioSource>();
        CambiarRound(new Round1());

        victoriasJugador = 0;
        victoriasEnemigo = 0;
        juegoTerminado = false;

        historialPosterJugador = null;
        historialPosterEnemigo = null;
    }

    // Update is called once per frame
    void Update()
    {
        roundActual.During();
    }
    /// <summary>
    /// The first call finds no current round and skips Exit. After that, the order Exit, assign,
    /// Enter means the outgoing round finishes before the new one starts.
    /// </summary>
    public void CambiarRound(IRound nuevoRound)
    {
        if(roundActual != null)
        {
            roundActual.Exit();
        }
        roundActual = nuevoRound;
        roundActual.Enter();
    }

    /// <summary>
    /// Opens the BeginConter countdown: counting is allowed, its timer is enabled and the count is
    /// started.
    /// </summary>
    private void Conteo321()
    {
        BeginConter.Instance.puedeContar = true;
        BeginConter.Instance.timer.enabled = true;
        BeginConter.Instance.CallConter();     
    }

    /// <summary>
    /// Round start timeline. Power-ups and visual items are cleared and the disc and players are
    /// put back, then the countdown starts. After 2 s the banner for the current round appears, and
    /// after another 2.5 s play is unlocked, startingGame is set and the level 5 boss changes are
    /// applied.
    /// </summary>
    public IEnumerator InicioSecuencial()
    {
        enemigo.GetComponent<Enemigo>().SetDestinoPowerUpZero();

        enemigo.GetComponent<Enemigo>().ClearPowerUps();
        enemigo.GetComponent<Enemigo>().CambiarEstadoPowerUp(new PasivoPowerUpState(), -1);
        Jugador.Instance.ClearPowerUps();

        PowerUpsManager.Instance.EliminarTodosLosItemVisual();
        PowerUpsManager.Instance.ResetearValidacionPW();

        Reposicionar();

        Conteo321();

        yield return new WaitForSeconds(2f);

        // The banner trigger follows the round type, and each banner is given 3 s; any other
        // IRound shows no banner.
        if (roundActual is Round1)
        {
            CallSandia("round1",3);
        }
        else if (roundActual is Round2)
        {
            CallSandia("round2",3);
        }

        if (roundActual is Round3)
        {
            CallSandia("roundFinal",3);
        }

        yield return new WaitForSeconds(2.5f);

        BeginConter.Instance.Desbloquear();
        PowerUpsManager.Instance.startingGame = true;

        JefeNivelComportamiento();
    }

    /// <summary>
    /// End of a round the player won: the disc is stopped and play is blocked. The first win adds
    /// medal 1; the second adds medal 2 and ends the match. Otherwise, with 2 s, 3 s, 2 s and 2 s
    /// pauses, the enemy stands up, an enemy poster appears, lives are refilled and the next round
    /// is chosen: 1-0 gives Round2 and 1-1 gives Round3.
    /// </summary>
    public IEnumerator FinalSecuencialVictoriaJugador()
    {
        PowerUpsManager.Instance.startingGame = false;
        victoriasJugador++;
        disco.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        BeginConter.Instance.Bloquear();

        if (victoriasJugador == 1)
        {
            // The medal is parented to a container found by name under CanvasPrincipal, so both
            // objects must exist in the scene.
            Instantiate(medallaJugador1, GameObject.Find("CanvasPrincipal").transform.Find("Contenedor Bar Power"));
        }
        else if(victoriasJugador == 2)
        {
            Instantiate(medallaJugador2, GameObject.Find("CanvasPrincipal").transform.Find("Contenedor Bar Power"));
            juegoTerminado = true;

            //animaciones de ganador
            animLian.Instance.Win();

        }

        if (!juegoTerminado)
        {
            yield return new WaitForSeconds(2f);

            StandUpAnimEnemy();

            yield return new WaitForSeconds(3f);

            // The enemy poster goes under the canvas child named for the current level, and is
            // placed and scaled from the per-level tables below.
            GameObject poster = Instantiate(PosterRandomEnemigo(), GameObject.Find("CanvasPrincipal").transform.Find(GetPersonajeEnemigo()));
            poster.transform.localPosition = GetPirataPosicion();
            poster.transform.localScale = GetPirataEscala();

            yield return new WaitForSeconds(2f);

            ChargeLife();

            yield return new WaitForSeconds(2f);

            if (victoriasJugador == 1 && victoriasEnemigo == 0)
            {
                CambiarRound(new Round2());
            }
            else if (victoriasJugador == 1 && victoriasEnemigo == 1)
            {
                CambiarRound(new Round3());
            }
        }
        else
        {

            // On level 5 the storm set up by JefeNivelComportamiento is undone: the background
            // turns sunny, camera audio source 1 stops and source 0 plays again, and the rain
            // clone is destroyed. That last step relies on the clone being present.
            if(SceneManager.GetActiveScene().name == "Level_5_Scene")
            {
                GameObject.Find("locaciones").transform.Find("3").GetComponent<fondoNivel5>().Soleado();

                GameObject.Find("Main Camera").GetComponents<AudioSource>()[1].Stop();
                GameObject.Find("Main Camera").GetComponents<AudioSource>()[0].Play();

                Destroy(GameObject.Find("CanvasPrincipal").transform.Find("lluviaFX(Clone)").gameObject);
            }

            // The win banner runs on CorrutinaUniversal's coroutine for 10 s; in parallel the
            // final poster appears after 2 s and the next scene loads after 8 s.
            CorrutinaUniversal.Instance.StartCoroutine(CorrutinaUniversal.Instance.CallSandiaWait("ganaste", 10f));

            StartCoroutine(ContFinalCartelPlayer());
            StartCoroutine(NextScene());
            UnityEngine.Cursor.visible = true;

            

        }
    }
    /// <summary>
    /// Mirrors the player-win sequence for the enemy. Medals go to the pirate container, the player
    /// character stands up, and the poster goes under Lian at a fixed position and scale.
    /// </summary>
    public IEnumerator FinalSecuencialVictoriaEnemigo()
    {
        PowerUpsManager.Instance.startingGame = false;
        victoriasEnemigo++;
        disco.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        BeginConter.Instance.Bloquear();

        if (victoriasEnemigo == 1)
        {
            Instantiate(medallaEnemigo1, GameObject.Find("CanvasPrincipal").transform.Find("Contenedor Bar Pirata"));
        }
        else if (victoriasEnemigo == 2)
        {
            Instantiate(medallaEnemigo2, GameObject.Find("CanvasPrincipal").transform.Find("Contenedor Bar Pirata"));
            juegoTerminado = true;

            //animaciones del enemigo ganador
            WinAnimEnemy();
        }

        if (!juegoTerminado)
        {
            yield return new WaitForSeconds(2f);

            animLian.Instance.StandUp();

            yield return new WaitForSeconds(3f);

            GameObject poster = Instantiate(PosterRandomJugador(), GameObject.Find("CanvasPrincipal").transform.Find("Lian"));
            poster.transform.localPosition = new Vector2(-2.92f, 3.75f);
            poster.transform.localScale = new Vector2(1.61372f, 1.61372f);

            yield return new WaitForSeconds(2f);

            ChargeLife();

            yield return new WaitForSeconds(2f);

            if (victoriasEnemigo == 1 && victoriasJugador == 0)
            {
                CambiarRound(new Round2());
            }
            else if (victoriasEnemigo == 1 && victoriasJugador == 1)
            {
                CambiarRound(new Round3());
            }
        }
        else
        {
            // A lost match shows the losing banner and returns to MainMenuScene after 8 s instead
            // of advancing.
            CorrutinaUniversal.Instance.StartCoroutine(CorrutinaUniversal.Instance.CallSandiaWait("perdiste",10f));
            StartCoroutine(ContFinalCartelEnemy());
            StartCoroutine(ComeBack());
            UnityEngine.Cursor.visible = true;

            

        }
    }
    /// <summary>
    /// Puts the disc and both players at fixed start points with zero velocity, and restores the
    /// player's white tint.
    /// </summary>
    private void Reposicionar()
    {
        //reiniciando los valores del disco
        disco.transform.position = new Vector2(-0.3f,0.3f);
        disco.GetComponent<Rigidbody2D>().velocity = Vector2.zero;

        //reiniciando las posiciones de los jugadores
        Jugador.Instance.transform.localPosition = new Vector2(1.7f,-4.09f);
        Jugador.Instance.GetComponent<Rigidbody2D>().velocity = Vector2.zero;

        Jugador.Instance.GetComponent<SpriteRenderer>().color = Color.white;

        enemigo.transform.localPosition = new Vector2(1.83f,3.95f);
        enemigo.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
    }


    /// <summary>
    /// Sets the life values and the bar targets to 690 together so they agree; the bars then grow
    /// back at up to 10 units per frame.
    /// </summary>
    private void ChargeLife()
    {
//CARGA DE VIDA ENEMIGO
        vidaPirates.Instance.CorazonPirates= 690;   
        HealthBarPirates.Instance.HealthPirates  = 690;
//CARGA DE VIDA JUGADOR
        vida.Instance.Corazon = 690;
        HealthBar2.Instance.Health  = 690;  
    }

    /// <summary>
    /// After 8 s, destroys the object named Option Dificult, then loads the main menu.
    /// </summary>
    IEnumerator ComeBack()
    {
        yield return new WaitForSeconds(8f);
        Destroy(GameObject.Find("Option Dificult"));
        SceneManager.LoadScene("MainMenuScene");    
    }
    /// <summary>
    /// Uses the same 8 s wait and cleanup as ComeBack, but hands the scene change to the
    /// ChangeScene component on this object.
    /// </summary>
    IEnumerator NextScene()
    {
        yield return new WaitForSeconds(8f);
        Destroy(GameObject.Find("Option Dificult"));
        GetComponent<ChangeScene>().OtherScene();
    }
    /// <summary>
    /// Shows the beaten enemy's poster 2 s after the match ends, then plays winSound.
    /// </summary>
    IEnumerator ContFinalCartelPlayer()
    {
        yield return new WaitForSeconds(2f);
        GameObject poster = Instantiate(PosterRandomEnemigo(), GameObject.Find("CanvasPrincipal").transform.Find(GetPersonajeEnemigo()));
        poster.transform.localPosition = GetPirataPosicion();
        poster.transform.localScale = GetPirataEscala();

        yield return new WaitForSeconds(0f);

        FuenteAudio.clip = winSound;
        FuenteAudio.Play();
    }
    /// <summary>
    /// Shows a player poster 2 s after a lost match, then plays loseSound.
    /// </summary>
    IEnumerator ContFinalCartelEnemy()
    {
        yield return new WaitForSeconds(2f);
        GameObject poster = Instantiate(PosterRandomJugador(), GameObject.Find("CanvasPrincipal").transform.Find("Lian"));
        poster.transform.localPosition = new Vector2(-2.92f, 3.75f);
        poster.transform.localScale = new Vector2(1.61372f,1.61372f);

        yield return new WaitForSeconds(0f);

        FuenteAudio.clip = loseSound;
        FuenteAudio.Play();
    }

    /// <summary>
    /// Picks a poster while avoiding a repeat. With posters A, B, C and B shown last, the filtered
    /// list is A, C. Random.Range(0, 2) then gives index 0 or 1, and the pick is stored as the new
    /// history.
    /// </summary>
    GameObject PosterRandomJugador()
    {
        List<GameObject> listaFiltrada = new List<GameObject>();

        foreach(var x in listaPosterJugador)
        {
            if(historialPosterJugador != null)
            {
                if (!x.Equals(historialPosterJugador))
                {
                    listaFiltrada.Add(x);
                }
            }
            else
            {
                listaFiltrada.Add(x);
            }
            
        }

        GameObject objetoRandom = listaFiltrada.ElementAt(UnityEngine.Random.Range(0, listaFiltrada.Count));
        historialPosterJugador = objetoRandom;

        return objetoRandom;
    }

    /// <summary>
    /// Same no-repeat pick as PosterRandomJugador, over the enemy posters and their own history.
    /// </summary>
    GameObject PosterRandomEnemigo()
    {
        List<GameObject> listaFiltrada = new List<GameObject>();

        foreach (var x in listaPosterEnemigo)
        {
            if (historialPosterEnemigo != null)
            {
                if (!x.Equals(historialPosterEnemigo))
                {
                    listaFiltrada.Add(x);
                }
            }
            else
            {
                listaFiltrada.Add(x);
            }
        }

        GameObject objetoRandom = listaFiltrada.ElementAt(UnityEngine.Random.Range(0, listaFiltrada.Count));
        historialPosterEnemigo = objetoRandom;

        return objetoRandom;
    }

    /// <summary>
    /// Spawns a banner under CanvasPrincipal, fires the animator trigger named by animacion on its
    /// sandia child, and passes duracion to DestroySandia.
    /// </summary>
    public void CallSandia(string animacion, float duracion)
    {
        GameObject sandiaInstanciada = Instantiate(sandia,GameObject.Find("CanvasPrincipal").transform);
        sandiaInstanciada.transform.Find("sandia").GetComponent<Animator>().SetTrigger(animacion);
        sandiaInstanciada.GetComponent<DestroySandia>().time = duracion; 
    }

    /// <summary>
    /// Each of these dispatchers routes to the animation singleton for the current level, 1 to 5;
    /// any other level plays nothing.
    /// </summary>
    public void PWAnimEnemy()
    {
        int nivel = enemigo.GetComponent<Enemigo>().GetNivel();
        if(nivel == 1)
        {
            animAstenio.Instance.LanzarPW();
        }
        else if(nivel == 2)
        {
            animColorette.Instance.LanzarPW();
        }
        else if (nivel == 3)
        {
            animCocodrilo.Instance.LanzarPW();
        }
        else if (nivel == 4)
        {
            animCefalia.Instance.LanzarPW();
        }
        else if (nivel == 5)
        {
            animTiburon.Instance.LanzarPW();
        }
    }

    public void StandUpAnimEnemy()
    {
        int nivel = enemigo.GetComponent<Enemigo>().GetNivel();
        if (nivel == 1)
        {
            animAstenio.Instance.StandUpEnemy();
        }
        else if (nivel == 2)
        {
            animColorette.Instance.StandUpEnemy();
        }
        else if (nivel == 3)
        {
            animCocodrilo.Instance.StandUpEnemy();
        }
        else if (nivel == 4)
        {
            animCefalia.Instance.StandUpEnemy();
        }
        else if (nivel == 5)
        {
            animTiburon.Instance.StandUpEnemy();
        }
    }

    public void WinAnimEnemy()
    {
        int nivel = enemigo.GetComponent<Enemigo>().GetNivel();
        if (nivel == 1)
        {
            animAstenio.Instance.WinEnemy();
        }
        else if (nivel == 2)
        {
            animColorette.Instance.WinEnemy();
        }
        else if (nivel == 3)
        {
            animCocodrilo.Instance.WinEnemy();
        }
        else if (nivel == 4)
        {
            animCefalia.Instance.WinEnemy();
        }
        else if (nivel == 5)
        {
            animTiburon.Instance.WinEnemy();
        }
    }

    public void HitAnimEnemy()
    {
        int nivel = enemigo.GetComponent<Enemigo>().GetNivel();
        if (nivel == 1)
        {
            animAstenio.Instance.HitEnemy();
        }
        else if (nivel == 2)
        {
            animColorette.Instance.HitEnemy();
        }
        else if (nivel == 3)
        {
            animCocodrilo.Instance.HitEnemy();
        }
        else if (nivel == 4)
        {
            animCefalia.Instance.HitEnemy();
        }
        else if (nivel == 5)
        {
            animTiburon.Instance.HitEnemy();
        }
    }

    /// <summary>
    /// Level 5 boss phase, applied at round start only after the player's first win. The first
    /// time, it raises the enemy's maximum speed to 17, clouds the background and swaps the camera
    /// music from source 0 to 1; the flag stops that from repeating. Rain is added only if absent,
    /// while the water effect is destroyed and recreated each time and the player's tint is reset.
    /// </summary>
    void JefeNivelComportamiento()
    {
        if (enemigo.GetComponent<Enemigo>().GetNivel() == 5 && victoriasJugador == 1)
        {
            if (!tiburonTransformacion)
            {
                enemigo.GetComponent<Enemigo>().SetMaximaVelocidad(17);
                GameObject.Find("locaciones").transform.Find("3").GetComponent<fondoNivel5>().Nublado();

                GameObject.Find("Main Camera").GetComponents<AudioSource>()[0].Stop();
                GameObject.Find("Main Camera").GetComponents<AudioSource>()[1].Play();

                tiburonTransformacion = true;
            }

            if (GameObject.Find("CanvasPrincipal").transform.Find("lluviaFX(Clone)") == null)
            {
                Instantiate(VisualEffects.Instance.FindVisualEffects("lluviaFX"), GameObject.Find("CanvasPrincipal").transform);
            }

            if (GameObject.Find("GameZone").transform.Find("aguaTiburonFX(Clone)") == null)
            {
                Instantiate(VisualEffects.Instance.FindVisualEffects("aguaTiburonFX"), GameObject.Find("GameZone").transform);
            }
            else
            {
                Destroy(GameObject.Find("GameZone").transform.Find("aguaTiburonFX(Clone)").gameObject);

                Instantiate(VisualEffects.Instance.FindVisualEffects("aguaTiburonFX"), GameObject.Find("GameZone").transform);

                Jugador.Instance.GetComponent<SpriteRenderer>().color = Color.white;
            }
        }
    }

    /// <summary>
    /// Gives the canvas child name for the current enemy, used as the parent of its poster; returns
    /// null for levels outside 1 to 5.
    /// </summary>
    string GetPersonajeEnemigo()
    {
        if (enemigo.GetComponent<Enemigo>().GetNivel() == 1)
        {
            return "astenio";
        }
        else if (enemigo.GetComponent<Enemigo>().GetNivel() == 2)
        {
            return "colorette";
        }
        else if (enemigo.GetComponent<Enemigo>().GetNivel() == 3)
        {
            return "cocodrulio";
        }
        else if (enemigo.GetComponent<Enemigo>().GetNivel() == 4)
        {
            return "cefalia";
        }
        else if (enemigo.GetComponent<Enemigo>().GetNivel() == 5)
        {
            return "tiburon";
        }

        return null;
    }

    /// <summary>
    /// Gives the poster position for each level, and GetPirataEscala gives the scale; both return
    /// zero outside levels 1 to 5.
    /// </summary>
    Vector2 GetPirataPosicion()
    {
        if (enemigo.GetComponent<Enemigo>().GetNivel() == 1)
        {
            return new Vector2(11f,21.7f);
        }
        else if (enemigo.GetComponent<Enemigo>().GetNivel() == 2)
        {
            return new Vector2(-5.7f, 8.5f);
        }
        else if (enemigo.GetComponent<Enemigo>().GetNivel() == 3)
        {
            return new Vector2(2.7f, 16.4f);
        }
        else if (enemigo.GetComponent<Enemigo>().GetNivel() == 4)
        {
            return new Vector2(-3.4f, 7.9f);
        }
        else if (enemigo.GetComponent<Enemigo>().GetNivel() == 5)
        {
            return new Vector2(-2.2f, 4.3f);
        }

        return Vector2.zero;
    }

    Vector2 GetPirataEscala()
    {
        if (enemigo.GetComponent<Enemigo>().GetNivel() == 1)
        {
            return new Vector2(7.404755f, 7.404755f);
        }
        else if (enemigo.GetComponent<Enemigo>().GetNivel() == 2)
        {
            return new Vector2(4.657073f, 4.657073f);
        }
        else if (enemigo.GetComponent<Enemigo>().GetNivel() == 3)
        {
            return new Vector2(4.482011f, 4.482011f);
        }
        else if (enemigo.GetComponent<Enemigo>().GetNivel() == 4)
        {
            return new Vector2(3.79131f, 3.79131f);
        }
        else if(enemigo.GetComponent<Enemigo>().GetNivel() == 5)
        {
            return new Vector2(3.823149f, 3.823149f);
        }

        return Vector2.zero;
    }
}
