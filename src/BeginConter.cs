/*
 * Runs a three-second on-screen countdown and switches the Enemigo and Jugador scripts on or off
 * together. Awake hides the text and disables both scripts. While puedeContar is true, Update
 * lowers time each frame and shows it as a whole number.
 */
using UnityEngine;
using UnityEngine.UI;

public class BeginConter : MonoBehaviour
{
    private static BeginConter instance;
    public float time = 3f;
    public Text timer;
    public bool puedeContar;
    public Enemigo ScriptPadEnemigo;
    public Jugador ScriptPadJugador;

    public static BeginConter Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<BeginConter>();
            }
            return instance;
        }
    }

    void Awake()
    {
        timer.text = "" + time;
        timer.enabled = false;
        puedeContar = false;
        ScriptPadEnemigo.enabled = false;
        ScriptPadJugador.enabled = false;
    }
    // Update is called once per frame
    void Update()
    {
        CallConter();
    }

    public void CallConter()
    {
        if (puedeContar == true)
        {
            time -= Time.deltaTime;
            timer.text = time.ToString("f0");

            // The count stops below 1 rather than at 0. It then hides the text, clears puedeContar
            // and resets time to 3, so the next run needs puedeContar set again.
            if (time < 1)
            {
                timer.enabled = false;
                puedeContar = false;
                time = 3;
            }
        }

    }

    public void Desbloquear()
    {
        ScriptPadEnemigo.enabled = true;
        ScriptPadJugador.enabled = true;
    }
    public void Bloquear()
    {
        ScriptPadEnemigo.enabled = false;
        ScriptPadJugador.enabled = false;
    }
}
