/*
 * Plays its first sound on start and its second one second later. While the object named "Jugador"
 * overlaps its trigger, it flags contact on the player, tints it red and plays a third sound. It
 * also starts a damage coroutine once per contact, and leaving undoes all of these. It needs at
 * least three AudioSources.
 */
using UnityEngine;

public class aguaTiburonControl : MonoBehaviour
{
    private bool corrutinaDamageCall;

    // Start is called before the first frame update
    void Start()
    {
        corrutinaDamageCall = false;
        GetComponent<AudioSource>().Play();
        Invoke("LlamarAguaIdle", 1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void LlamarAguaIdle()
    {
        GetComponents<AudioSource>()[1].Play();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.name == "Jugador")
        {
            Jugador.Instance.aguaTiburonContact = true;
            Jugador.Instance.GetComponent<SpriteRenderer>().color = Color.red;
            GetComponents<AudioSource>()[2].Play();
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        // The flag allows one damage coroutine per contact; OnTriggerExit2D clears it so the next
        // entry starts another.
        if(other.name == "Jugador" && !corrutinaDamageCall)
        {
            corrutinaDamageCall = true;
            // Started on this component, so the coroutine stops if this object is disabled or
            // destroyed.
            StartCoroutine(CorrutinaUniversal.Instance.AguaTiburonFXDamage(Jugador.Instance));
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if(other.name == "Jugador")
        {
            GetComponents<AudioSource>()[2].Stop();
            corrutinaDamageCall = false;
            Jugador.Instance.aguaTiburonContact = false;
            Jugador.Instance.GetComponent<SpriteRenderer>().color = Color.white;
        }
    }
}
