/*
 * Drives the puck's physics and sounds. Each fixed step it first checks for leaving the field; a
 * puck that leaves is frozen as a kinematic body with its collider off and pulled back until it
 * reaches a central box. While in play, its velocity is damped and capped by maximaVelocidad. Hits
 * on Enemigo or Jugador play a sound, record contact, and reset the cap and trail from the public
 * power-up flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Disco : MonoBehaviour
{
    [SerializeField]
    private AudioClip sonidoDiscoBordes;

    [SerializeField]
    private AudioClip sonidoDiscoPak;

    private Rigidbody2D cuerpoRigido;

    /// <summary>
    /// The cap changes only on collisions or through SetMaximaVelocidad, so a value holds until the
    /// next hit resets it.
    /// </summary>
    private float maximaVelocidad;

    /// <summary>
    /// True from OnCollisionEnter2D with Jugador until OnCollisionExit2D; HitWithEnemy does the
    /// same for Enemigo.
    /// </summary>
    [HideInInspector]
    public bool HitWithPlayer;

    [HideInInspector]
    public bool HitWithEnemy;

    private bool EnemyIsBig;

    private bool porteriaHit;

    [HideInInspector]
    public bool mocoPWJugador;

    [HideInInspector]
    public bool mocoPWEnemigo;

    [HideInInspector]
    public bool mareadoPWJugador;

    [HideInInspector]
    public bool mareadoPWEnemigo;

    [HideInInspector]
    public bool coletazoPWEnemigo;

    [SerializeField]
    private LayerMask mascaraCollider;

    private ContactFilter2D filtroCollider;

    private Collider2D[] lista = new Collider2D[4];

    [SerializeField]
    private GameObject cartelDiscoOut;
    
    public bool discoOut { get; private set; }

    void Start()
    {
        cuerpoRigido = GetComponent<Rigidbody2D>();
        maximaVelocidad = 20f; //establecemos una cap para la velocidad del diksco 
        filtroCollider.SetLayerMask(mascaraCollider);
    }

     void FixedUpdate()
    {
        // The out-of-bounds check runs first, so a puck that has just left skips damping and
        // clamping in that same step.
        DiscoChequeo();
        DiscoComeBack();

        if (!discoOut)
        {
            // The puck loses 1% of its speed per fixed step; at 50 steps per second it keeps about
            // 0.99^50 ≈ 0.61 of its speed after one second.
            cuerpoRigido.velocity *= 0.99f;

            // ClampMagnitude keeps the direction and only shortens the length; e.g. (30, 40),
            // magnitude 50, with a cap of 20 becomes (12, 16).
            cuerpoRigido.velocity = Vector2.ClampMagnitude(cuerpoRigido.velocity, maximaVelocidad); //limitamos la velocidad del disco a un determinado valor         

            //Posible solució al problema -> Mirar si el Disco tiene mas de 3 Collisions
            if(this.GetComponent<Collider2D>().GetContacts(filtroCollider, lista) >= 3 && Jugador.Instance.IsBig == true && HitWithEnemy == false && HitWithPlayer == true)
            {
                // Runs only when all of these hold at once: three or more contacts on the masked
                // layers, a big Jugador, and contact with the Jugador but not the Enemigo. The
                // puck then jumps to y = -3 with x kept.
                this.transform.position = new Vector2(this.transform.position.x, -3f);
            }

            if (HitWithEnemy == true && HitWithPlayer == false)
            {
                // This is an exact zero-velocity test: a puck stopped while touching only the
                // Enemigo above y = 3 is set to y = 3 with x kept. Any tiny leftover velocity
                // skips it.
                if(this.GetComponent<Rigidbody2D>().velocity.Equals(Vector2.zero) && this.transform.position.y > 3f)
                {
                    this.transform.position = new Vector2(this.transform.position.x, 3f);
                }
            }
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.name == "Hockey Border")
        {
            if (porteriaHit == false) //evitar que suene en las compartivas de porteria (en la propia)
            {
                GetComponent<AudioSource>().clip = sonidoDiscoBordes;
                GetComponent<AudioSource>().Play();
            }
        }
        else if(other.gameObject.name == "Enemigo")
        {

            HitWithEnemy = true;

            GetComponent<AudioSource>().clip = sonidoDiscoPak;
            GetComponent<AudioSource>().Play();

            // The two conditions reduce to mocoPWJugador alone. When it is true the cap is 5 with
            // the trail shown; otherwise the cap is 20 with the trail hidden.
            if(mocoPWJugador == true && mocoPWEnemigo == false || mocoPWEnemigo == true && mocoPWJugador == true)
            {
                maximaVelocidad = 5f;
                GetComponent<TrailRenderer>().enabled = true;
            }
            else if(mocoPWEnemigo == true && mocoPWJugador == false || mocoPWEnemigo == false && mocoPWJugador == false)
            {
                maximaVelocidad = 20f;
                GetComponent<TrailRenderer>().enabled = false;
            }

            // Runs after the moco block, so it can replace that cap. Only the player's mareado
            // gives 20 and stuns an Enemigo not already stunned, only the enemy's gives 25, and
            // both or neither keep the moco cap.
            if (mareadoPWJugador == true && mareadoPWEnemigo == false)
            {
                maximaVelocidad = 20f;
                //Stunear Enemigo
                Enemigo enemigo = other.gameObject.GetComponent<Enemigo>();

                if (enemigo.mareadoPowerUp == false)
                {
                    GameObject mareado = Instantiate(VisualEffects.Instance.FindVisualEffects("EfectoMareoFX"), GameObject.Find("Enemigo").transform);
                    mareado.transform.localPosition = new Vector2(1.3f, -0.5f);
                    mareado.transform.localScale = new Vector2(5f, 5f);
                    StartCoroutine(Stunear2Segundos(enemigo));
                }                                           
            }
            else if (mareadoPWEnemigo == true && mareadoPWJugador == false)
            {
                maximaVelocidad = 25f;
            }
        }
        else if (other.gameObject.name == "Jugador")
        {
            HitWithPlayer = true;

            GetComponent<AudioSource>().clip = sonidoDiscoPak;
            GetComponent<AudioSource>().Play();

            // Mirror of the Enemigo case: mocoPWEnemigo alone chooses cap 5 with the trail or cap
            // 20 without it.
            if (mocoPWEnemigo == true && mocoPWJugador == false || mocoPWEnemigo == true && mocoPWJugador == true)
            {
                maximaVelocidad = 5f;
                GetComponent<TrailRenderer>().enabled = true;
            }
            else if (mocoPWJugador == true && mocoPWEnemigo == false || mocoPWEnemigo == false && mocoPWJugador == false)
            {
                maximaVelocidad = 20f;
                GetComponent<TrailRenderer>().enabled = false;
            }

            if (mareadoPWEnemigo == true && mareadoPWJugador == false)
            {
                maximaVelocidad = 20f;

                if(Jugador.Instance.mareadoPowerUp == false)
                {
                    GameObject mareado = Instantiate(VisualEffects.Instance.FindVisualEffects("EfectoMareoFX"), GameObject.Find("Jugador").transform);
                    mareado.transform.localPosition = new Vector2(1.3f, -1.2f);
                    mareado.transform.localScale = new Vector2(5f, 5f);
                    StartCoroutine(Stunear2Segundos(Jugador.Instance));
                }                
            }
            else if (mareadoPWJugador == true && mareadoPWEnemigo == false)
            {
                maximaVelocidad = 25f;
            }

            // Checked last, so the enemy's coletazo sets the cap to 30 over any moco or mareado
            // value above.
            if(coletazoPWEnemigo == true)
            {
                maximaVelocidad = 30f;
            }
        }
    }

    void OnCollisionExit2D(Collision2D other)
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

    /// <summary>
    /// Porteria-1 reads immunity from vidaPirates and Porteria-2 from vida, both on this puck.
    /// Indexing [1] needs at least two AudioSources on it.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Porteria-1" && this.gameObject.GetComponent<vidaPirates>().inmune == false)
        {
            porteriaHit = true;
            this.GetComponents<AudioSource>()[1].Play();
        }
        else if (other.tag == "Porteria-2" && this.gameObject.GetComponent<vida>().inmune == false)
        {
            porteriaHit = true;
            this.GetComponents<AudioSource>()[1].Play();
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Porteria-1" || other.tag == "Porteria-2")
        {
            porteriaHit = false;
        }
    }


    private void DiscoChequeo()
    {
        // Out means x ≤ -22 or ≥ 20, or y ≤ -21 or ≥ 20. The discoOut guard makes the freeze run
        // once per exit.
        if (this.transform.position.x <= -22f || this.transform.position.x >= 20f
            || this.transform.position.y <= -21f || this.transform.position.y >= 20f)
        {
            if (discoOut == false)
            {
                discoOut = true;
                GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
                GetComponent<Collider2D>().enabled = false;               
            }
        }
    }

    private bool DiscoCentrado()
    {
        if ((transform.position.x <= 0.8f && transform.position.x >= -0.8f) &&
            (transform.position.y <= 0.8f && transform.position.y >= -0.8f))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    private void DiscoComeBack()
    {
        // The return target (-0.3, 0.3) lies inside the ±0.8 centre box. Reaching it restores the
        // dynamic body and collider and spawns cartelDiscoOut at (0, -1).
        if(discoOut == true && DiscoCentrado() == true)
        {
            discoOut = false;
            GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            GetComponent<Collider2D>().enabled = true;
            Instantiate(cartelDiscoOut, new Vector2(0f, -1f), Quaternion.identity);
        }

        if(discoOut == true)
        {
            if (this.transform.position.Equals(new Vector2(-0.3f, 0.3f)) == false)
            {
                // MoveTowards moves 100 units per second without overshooting. In FixedUpdate
                // Time.deltaTime is the fixed step, so at 0.02 s the puck moves 2 units a step,
                // about 11 steps from x = 20.
                GetComponent<Rigidbody2D>().MovePosition(Vector2.MoveTowards(transform.position, new Vector2(-0.3f, 0.3f), 100f * Time.deltaTime));
            }
        }
    }

    public void SetMaximaVelocidad(float maximaVelocidad) => this.maximaVelocidad = maximaVelocidad;

    /// <summary>
    /// Uses scaled time on this puck's GameObject, so the flag clears after 2 s only if that object
    /// stays active.
    /// </summary>
    private IEnumerator Stunear2Segundos(Character character)
    {
        character.mareadoPowerUp = true;
        yield return new WaitForSeconds(2f);
        character.mareadoPowerUp = false;
    }
}
