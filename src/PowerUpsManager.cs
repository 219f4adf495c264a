/*
 * Spawns power-up pickups on timers during play and tracks where they landed. Once startingGame is
 * true, Update advances four independent timers (boss, special, healing, regular), each with a
 * randomly drawn wait. When one expires, it picks a prefab from listaPowerUps filtered by type and
 * level. ValidarPWGenerados then finds a spot in the enemy or player area away from the last three
 * spawns, and the prefab is instantiated there. Other code reaches the single instance through
 * Instance to remove canvas items, reset the spawn history or read the area limits.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class PowerUpsManager : MonoBehaviour
{
    //atributos para limites
    private float[] limitesEnemigo = new float[4];
    /// <summary>
    /// Both limit arrays hold min x, max x, min y, max y; Start places the enemy area at positive y
    /// and the player area at negative y.
    /// </summary>
    private float[] limitesJugador = new float[4];
    

    //atributos para las instancias del singleton
    private static PowerUpsManager instance;

    //atributos generales
    public List<GameObject> listaPowerUps;

    /// <summary>
    /// Level of the Enemigo found in Start; regular power-ups are filtered against it.
    /// </summary>
    private int nivelEnemigoActual;
    /// <summary>
    /// These counters accumulate Time.deltaTime and drop back to 0 when their pickup spawns.
    /// </summary>
    private float contadorPowerUp;
    private float contadorPowerUpEspecial;
    private float contadorPowerUpJefeNivel;
    private float contadorPowerUpCuracion;
    // Each timer's wait, drawn once when it starts.
    private float esperaPowerUp;
    private float esperaPowerUpEspecial;
    private float esperaPowerUpJefeNivel;
    private float esperaPowerUpCuracion;

    /// <summary>
    /// Every spawn timer is frozen while this is false; within this class only Start writes it, and
    /// it writes false.
    /// </summary>
    [HideInInspector]
    public bool startingGame;

    //atributos para el historial y evitar que los power ups aparezcan encima de otros power ups
    [HideInInspector]
    public Vector2[] historialPW = new Vector2[3];
    /// <summary>
    /// Index of the historialPW slot the next accepted position overwrites; it cycles 0, 1, 2, 0,
    /// so the array holds the last three spawns.
    /// </summary>
    [HideInInspector]
    public int contadorPWGenerados;

    //propiedades
    public static PowerUpsManager Instance
    {
        // Looks the manager up in the scene on first access and caches it; if none exists the
        // lookup yields null and later accesses search again.
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<PowerUpsManager>();
            }
            return instance;
        }
    }

    //metodos de unity
    private void Start()
    {
        // Throws if no Enemigo is in the scene when Start runs.
        nivelEnemigoActual = FindObjectOfType<Enemigo>().GetNivel();

        limitesEnemigo[0] = -3.7f;
        limitesEnemigo[1] = 3.9f;
        limitesEnemigo[2] = 1.11f;
        limitesEnemigo[3] = 5.55f;

        limitesJugador[0] = -5f;
        limitesJugador[1] = 5f;
        limitesJugador[2] = -6.64f;
        limitesJugador[3] = -0.89f;

        startingGame = false;
        contadorPWGenerados = 0;
        // With int arguments Random.Range excludes the maximum, so these waits are whole seconds:
        // 9–15, 35–49, 13–16 and 30–49.
        esperaPowerUp = Random.Range(9, 16);
        esperaPowerUpEspecial = Random.Range(35, 50);
        esperaPowerUpJefeNivel = Random.Range(13, 17);
        esperaPowerUpCuracion = Random.Range(30, 50);
        // With every entry at the origin, the first spawns must still be more than 2 units from
        // (0, 0) on x or y.
        historialPW[0] = Vector2.zero;
        historialPW[1] = Vector2.zero;
        historialPW[2] = Vector2.zero;
    }
    private void Update()
    {
        // The timers are independent, so more than one pickup can spawn in the same frame.
        PuedoGenerarJefeNivel();
        PuedoGenerarEspecial();
        PuedoGenerarCuracion();
        PuedoGenerar();
    }

    //metodos generadores
    private void GenerarPowerUp()
    {
        // Integer Random.Range(1, 3) gives 1 or 2. The value picks both the area and the pool: 1
        // uses the enemy area with current-level types, and 2 uses the player area with
        // lower-level types.
        int random = Random.Range(1, 3);

        if (random == 1)
        {
            Vector2 posRandom = ValidarPWGenerados(2f, 1);

            Instantiate(ObtenerPowerUp(random), posRandom, Quaternion.identity);
        }
        else if (random == 2)
        {
            Vector2 posRandom = ValidarPWGenerados(2f, 2);

            Instantiate(ObtenerPowerUp(random), posRandom, Quaternion.identity);
        }
    }
    private void GenerarPowerUpEspecial()
    {
        // Only the spawn area depends on the draw; both branches use the same special pool.
        int random = Random.Range(1, 3);

        if (random == 1)
        {
            Vector2 posRandom = ValidarPWGenerados(2f, 1);

            Instantiate(ObtenerPowerUpEspecial(), posRandom, Quaternion.identity);
        }
        else if (random == 2)
        {
            Vector2 posRandom = ValidarPWGenerados(2f, 2);

            Instantiate(ObtenerPowerUpEspecial(), posRandom, Quaternion.identity);
        }
    }
    private void GenerarPowerUpJefeNivel()
    {
        // Boss pickups always land in the enemy area.
        Vector2 posRandom = ValidarPWGenerados(2f, 1);

        Instantiate(ObtenerPowerUpJefeNivel(), posRandom, Quaternion.identity);
    }
    private void GenerarPowerUpCuracion()
    {
        // As with specials, the draw only chooses the area; the healing prefab is the same either
        // way.
        int random = Random.Range(1, 3);

        if (random == 1)
        {
            Vector2 posRandom = ValidarPWGenerados(2f, 1);

            Instantiate(ObtenerPowerUpCuracion(), posRandom, Quaternion.identity);
        }
        else if (random == 2)
        {
            Vector2 posRandom = ValidarPWGenerados(2f, 2);

            Instantiate(ObtenerPowerUpCuracion(), posRandom, Quaternion.identity);
        }
    }

    //metodos que buscan el power up
    private GameObject ObtenerPowerUp(int valor)
    {
        List<GameObject> listaPowerUpsParaRandom = new List<GameObject>();

        //power ups que pertenecen al nivel 1 seran cien porciento probabilidad de ataque
        if (valor == 1) 
        {
            // Valor 1 keeps level-0 items and items matching the enemy's level, minus the
            // Especial, Curacion and JefeNivel types. With an enemy at level 3, levels 0 and 3
            // qualify.
            foreach (var x in listaPowerUps)
            {
                IPowerUp powerUp = x.GetComponent<IPowerUp>();

                if (powerUp.GetNivel() == 0 || powerUp.GetNivel() == nivelEnemigoActual)
                {
                    // Types are compared through their ToString text, so the type names must match
                    // these strings exactly.
                    if (!powerUp.GetTipoPowerUp().ToString().Equals("Especial") &&
                        !powerUp.GetTipoPowerUp().ToString().Equals("Curacion") &&
                        !powerUp.GetTipoPowerUp().ToString().Equals("JefeNivel"))
                    {
                        listaPowerUpsParaRandom.Add(x);
                    }
                }
            }
            // The int Random.Range excludes Count, so any kept entry can be chosen; an empty pool
            // makes ElementAt throw.
            return listaPowerUpsParaRandom.ElementAt(Random.Range(0, listaPowerUpsParaRandom.Count));
        }
        //de lo contrario obtendra los que tengan un nivel menor al indicado
        else if (valor == 2)  
        {
            // Valor 2 keeps items with a level below the enemy's (levels 0, 1 and 2 for an enemy
            // at level 3). It excludes Especial and Curacion but not JefeNivel.
            foreach (var x in listaPowerUps)
            {
                IPowerUp powerUp = x.GetComponent<IPowerUp>();

                if (powerUp.GetNivel() < nivelEnemigoActual)
                {
                    if (!powerUp.GetTipoPowerUp().ToString().Equals("Especial") &&
                        !powerUp.GetTipoPowerUp().ToString().Equals("Curacion"))
                    {
                        listaPowerUpsParaRandom.Add(x);
                    }
                }
            }
            return listaPowerUpsParaRandom.ElementAt(Random.Range(0, listaPowerUpsParaRandom.Count));
        }

        // Reached only for a valor other than 1 or 2, which GenerarPowerUp does not pass.
        return null;
    }
    private GameObject ObtenerPowerUpEspecial()
    {
        List<GameObject> listaPowerUpsEspeciales = new List<GameObject>();

        // Specials are collected regardless of level.
        foreach (var x in listaPowerUps)
        {
            if (x.GetComponent<IPowerUp>().GetTipoPowerUp().ToString().Equals("Especial"))
            {
                listaPowerUpsEspeciales.Add(x);
            }
        }
        return listaPowerUpsEspeciales.ElementAt(Random.Range(0, listaPowerUpsEspeciales.Count));
    }
    private GameObject ObtenerPowerUpJefeNivel()
    {
        List<GameObject> listaPowerUpsJefeNivel = new List<GameObject>();

        foreach (var x in listaPowerUps)
        {
            // JefeNivel prefabs are eligible except the one named OlaPW, which joins the pool only
            // when RoundManager reports exactly one player victory.
            if (x.GetComponent<IPowerUp>().GetTipoPowerUp().ToString().Equals("JefeNivel") &&
                x.name != "OlaPW")
            {
                listaPowerUpsJefeNivel.Add(x);
            }
            else if (x.GetComponent<IPowerUp>().GetTipoPowerUp().ToString().Equals("JefeNivel") &&
                    RoundManager.Instance.victoriasJugador == 1 && x.name == "OlaPW")
            {
                
                listaPowerUpsJefeNivel.Add(x);
            }
        }
        return listaPowerUpsJefeNivel.ElementAt(Random.Range(0, listaPowerUpsJefeNivel.Count));
    }
    private GameObject ObtenerPowerUpCuracion()
    {
        // Returns the first Curacion prefab in list order, so at most one healing prefab is ever
        // spawned; null if the list has none.
        foreach (var x in listaPowerUps)
        {
            if (x.GetComponent<IPowerUp>().GetTipoPowerUp().ToString().Equals("Curacion"))
            {
                return x;
            }
        }
        return null;
    }

    //metodos para evaluar si toca generar un power up
    private void PuedoGenerar()
    {
        if (startingGame)
        {
            contadorPowerUp += Time.deltaTime;

            // The wait is drawn once per spawn, so the spawn happens somewhere between 9 and 15
            // seconds rather than at a fixed time.
            if (contadorPowerUp >= esperaPowerUp)
            {
                GenerarPowerUp();
                // Resetting to 0 rather than subtracting the wait discards any time that overshot
                // it.
                contadorPowerUp = 0;
                esperaPowerUp = Random.Range(9, 16);
            }
        }
    }
    private void PuedoGenerarEspecial()
    {
        if (startingGame)
        {
            contadorPowerUpEspecial += Time.deltaTime;

            // A new wait is drawn only after a spawn, so each interval is independent of the last.
            if (contadorPowerUpEspecial >= esperaPowerUpEspecial)
            {
                GenerarPowerUpEspecial();
                contadorPowerUpEspecial = 0;
                esperaPowerUpEspecial = Random.Range(35, 50);
            }
        }
    }
    private void PuedoGenerarJefeNivel()
    {
        if (startingGame)
        {

            // The boss counter advances only while the active scene is named Level_5_Scene; in any
            // other scene it stays where it was.
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Level_5_Scene")
            {

                contadorPowerUpJefeNivel += Time.deltaTime;

                if (contadorPowerUpJefeNivel >= esperaPowerUpJefeNivel)
                {
                    GenerarPowerUpJefeNivel();
                    contadorPowerUpJefeNivel = 0;
                    esperaPowerUpJefeNivel = Random.Range(13, 17);
                }

            }
        }
    }
    private void PuedoGenerarCuracion()
    {
        if (startingGame)
        {
            contadorPowerUpCuracion += Time.deltaTime;

            // Same pattern as the other timers: accumulate, spawn on reaching the wait, reset and
            // redraw.
            if (contadorPowerUpCuracion >= esperaPowerUpCuracion)
            {
                GenerarPowerUpCuracion();
                contadorPowerUpCuracion = 0;
                esperaPowerUpCuracion = Random.Range(30, 50);
            }
        }
    }

    //metodos que eliminan los items visuales
    public void EliminarItemVisual(int indice, string item)
    {

        GameObject itemPowerUpCanvas = null;

        if (indice == 0)
        {
            // Appending the digit builds names such as "EnemigoItemPowerUp1"; an indice outside
            // 0..2 leaves itemPowerUpCanvas null and the call below throws.
            itemPowerUpCanvas = GameObject.Find(item + "1");
        }
        else if (indice == 1)
        {
            itemPowerUpCanvas = GameObject.Find(item + "2");
        }
        else if (indice == 2)
        {
            itemPowerUpCanvas = GameObject.Find(item + "3");
        }

        // Throws if the slot has no PowerUpPadre beneath it, because GetComponentInChildren then
        // returns null; EliminarTodosLosItemVisual checks for that first.
        Destroy(itemPowerUpCanvas.GetComponentInChildren<PowerUpPadre>().gameObject);
    }

    /// <summary>
    /// Clears all six canvas slots, three per side. Empty slots are skipped, but a slot object
    /// missing from the scene makes Find return null and the next call throw.
    /// </summary>
    public void EliminarTodosLosItemVisual()
    {
        GameObject itemPowerUpCanvas;

        //enemigo
        itemPowerUpCanvas = GameObject.Find("EnemigoItemPowerUp1");
        if (itemPowerUpCanvas.GetComponentInChildren<PowerUpPadre>() != null)
        {
           Destroy(itemPowerUpCanvas.GetComponentInChildren<PowerUpPadre>().gameObject);
        }

        itemPowerUpCanvas = GameObject.Find("EnemigoItemPowerUp2");
        if (itemPowerUpCanvas.GetComponentInChildren<PowerUpPadre>() != null)
        {
            Destroy(itemPowerUpCanvas.GetComponentInChildren<PowerUpPadre>().gameObject);
        }

        itemPowerUpCanvas = GameObject.Find("EnemigoItemPowerUp3");
        if (itemPowerUpCanvas.GetComponentInChildren<PowerUpPadre>() != null)
        {
            Destroy(itemPowerUpCanvas.GetComponentInChildren<PowerUpPadre>().gameObject);
        }

        //jugador
        itemPowerUpCanvas = GameObject.Find("JugadorItemPowerUp1");
        if (itemPowerUpCanvas.GetComponentInChildren<PowerUpPadre>() != null)
        {
            Destroy(itemPowerUpCanvas.GetComponentInChildren<PowerUpPadre>().gameObject);
        }

        itemPowerUpCanvas = GameObject.Find("JugadorItemPowerUp2");
        if (itemPowerUpCanvas.GetComponentInChildren<PowerUpPadre>() != null)
        {
            Destroy(itemPowerUpCanvas.GetComponentInChildren<PowerUpPadre>().gameObject);
        }

        itemPowerUpCanvas = GameObject.Find("JugadorItemPowerUp3");
        if (itemPowerUpCanvas.GetComponentInChildren<PowerUpPadre>() != null)
        {
            Destroy(itemPowerUpCanvas.GetComponentInChildren<PowerUpPadre>().gameObject);
        }


    }

    //metodo que valida los puntos en el historial de power ups y asi no se generan muy cerca y aparecen encima
    private Vector2 ValidarPWGenerados(float distancia, int character)
    {
        // Rejection sampling with no attempt limit: it keeps drawing points until one is more than
        // distancia away, on x or on y, from each remembered position. Example: with distancia 2
        // and an entry at (1, 3), a draw at (2.5, 4) fails (dx 1.5, dy 1), while (3.5, 4) passes
        // (dx 2.5).
        while (true)
        {
            float x, y;

            // Character 1 selects the enemy area; any other value selects the player area.
            if (character == 1)
            {
                x = Random.Range(limitesEnemigo[0], limitesEnemigo[1]);
                y = Random.Range(limitesEnemigo[2], limitesEnemigo[3]);
            }
            else 
            {
                x = Random.Range(limitesJugador[0], limitesJugador[1]);
                y = Random.Range(limitesJugador[2], limitesJugador[3]);
            }

            // The distance test is per axis, so the excluded zone around each entry is a square of
            // half-width distancia, not a circle.
            if (x - historialPW[0].x < -distancia || x - historialPW[0].x > distancia ||
                y - historialPW[0].y < -distancia || y - historialPW[0].y > distancia)
            {
                if (x - historialPW[1].x < -distancia || x - historialPW[1].x > distancia ||
                y - historialPW[1].y < -distancia || y - historialPW[1].y > distancia)
                {
                    if (x - historialPW[2].x < -distancia || x - historialPW[2].x > distancia ||
                    y - historialPW[2].y < -distancia || y - historialPW[2].y > distancia)
                    {
                        Vector2 posicionValida = new Vector2(x, y);

                        // The accepted point replaces the oldest of the three entries.
                        historialPW[contadorPWGenerados] = posicionValida;

                        contadorPWGenerados++;

                        // The modulo by the array length wraps the index from 3 back to 0.
                        if (contadorPWGenerados % historialPW.Length == 0)
                        {
                            contadorPWGenerados = 0;
                        }

                        return posicionValida;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Restores the history to its Start state, so subsequent spawns only have to avoid the region
    /// around the origin.
    /// </summary>
    public void ResetearValidacionPW()
    {
        contadorPWGenerados = 0;
        historialPW[0] = Vector2.zero;
        historialPW[1] = Vector2.zero;
        historialPW[2] = Vector2.zero;
    }

    //metodo getters
    public float[] GetLimitesEnemigo()
    {
        return limitesEnemigo;
    }
    public float[] GetLimitesJugador()
    {
        return limitesJugador;
    }
    /// <summary>
    /// These edge getters read only the player area: left and right are its x bounds, abajo its
    /// minimum y, arriba its maximum y.
    /// </summary>
    public float GetLimiteIzquierdo()
    {
        return limitesJugador[0];
    }
    public float GetLimiteDerecho()
    {
        return limitesJugador[1];
    }
    public float GetLimiteArriba()
    {
        return limitesJugador[3];
    }
    public float GetLimiteAbajo()
    {
        return limitesJugador[2];
    }
}
