/*
 * Drives a puck. Each frame it slows and caps its velocity while PowerUpsManager reports the game
 * started, and holds it still otherwise. Collisions pick a sound from the other object's name and
 * set contact flags. Goal triggers tagged Porteria-1 or Porteria-2 play the second AudioSource and
 * deal damage only when the matching jugadorUsing or enemigoUsing flag is set. Leaving either goal
 * trigger clears the hit flags and calls temblarCamara whatever those flags are.
 */
using UnityEngine;

public class DiscoClone : MonoBehaviour
{
    [SerializeField] private AudioClip sonidoDiscoBordes;
    [SerializeField] private AudioClip sonidoDiscoPak;
    /// <summary>
    /// Copied into filtroCollider in Start.
    /// </summary>
    [SerializeField] private LayerMask mascaraCollider;

    private ContactFilter2D filtroCollider;

    private Rigidbody2D cuerpoRigido;

    private float maximaVelocidad;

    /// <summary>
    /// Each flag is true while the puck touches the object with that name and is cleared when
    /// contact ends.
    /// </summary>
    private bool HitWithPlayer;
    private bool HitWithEnemy;

    /// <summary>
    /// True while the puck is inside a goal trigger. It stops the border sound from playing during
    /// a goal.
    /// </summary>
    private bool porteriaHit;

    /// <summary>
    /// Set from outside; they decide which goal can score.
    /// </summary>
    [HideInInspector] public bool jugadorUsing;
    [HideInInspector] public bool enemigoUsing;


    private void Start()
    {
        cuerpoRigido = GetComponent<Rigidbody2D>();

        maximaVelocidad = 15f;
        filtroCollider.SetLayerMask(mascaraCollider);
    }

    private void Update()
    {
        if (PowerUpsManager.Instance.startingGame)
        {
            // Multiplying by 0.99 each frame removes 1% of the speed per frame; for example, a
            // speed of 10 drops to about 3.66 after 100 frames. The clamp then caps the length at
            // maximaVelocidad.
            cuerpoRigido.velocity *= 0.99f;
            cuerpoRigido.velocity = Vector2.ClampMagnitude(cuerpoRigido.velocity, maximaVelocidad);   
        }
        else
        {
            cuerpoRigido.velocity = Vector2.zero;
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.name == "Hockey Border" && !porteriaHit)
        {
            GetComponent<AudioSource>().clip = sonidoDiscoBordes;
            GetComponent<AudioSource>().Play();
        }
        else if (other.gameObject.name == "Enemigo")
        {
            HitWithEnemy = true;
            GetComponent<AudioSource>().clip = sonidoDiscoPak;
            GetComponent<AudioSource>().Play();
        }
        else if (other.gameObject.name == "Jugador")
        {
            HitWithPlayer = true;
            GetComponent<AudioSource>().clip = sonidoDiscoPak;
            GetComponent<AudioSource>().Play();
        }
    }

    private void OnCollisionExit2D(Collision2D other)
    {
        if (other.gameObject.name == "Enemigo")
        {
            HitWithEnemy = false;
        }

        if (other.gameObject.name == "Jugador")
        {
            HitWithPlayer = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Porteria-2" && enemigoUsing)
        {
            porteriaHit = true;
            // Plays the second AudioSource attached to this object.
            GetComponents<AudioSource>()[1].Play();
            vida.Instance.HitVidaLian(100);
        }
        else if (other.tag == "Porteria-1" && jugadorUsing)
        {
            porteriaHit = true;
            GetComponents<AudioSource>()[1].Play();
            vidaPirates.Instance.HitVidaPirates();
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Porteria-2")
        {
            porteriaHit = false;
            vida.Instance.hit = false;
            temblarCamara.Instance.HitCameraFalse();
        }
        else if (other.tag == "Porteria-1")
        {
            porteriaHit = false;
            vidaPirates.Instance.hitPirates = false;
            temblarCamara.Instance.HitCameraFalse();
        }
    }

    /// <summary>
    /// Start sets this to 15, so a call made before Start runs is overwritten.
    /// </summary>
    public void SetMaximaVelocidad(float maximaVelocidad)
    {
        this.maximaVelocidad = maximaVelocidad;
    }
}
