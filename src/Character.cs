/*
 * Shared base for Jugador and Enemigo, holding up to three power-ups in miListaPowerUp. Touching a
 * PowerUp trigger checks its level in ValidarPW and looks for a free slot. It then starts a flight
 * effect toward that slot's index and stores the power-up in the same first null slot. TimeWait
 * runs one stored power-up: it records its type and slot, calls PowerUpAction, waits its duration,
 * then calls EndingPowerUp. EndingPowerUp removes the visual item, calls PowerUpExit and frees the
 * slot. A Disco trigger is caught and attached to the character while PWDiscoPegado is set.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public abstract class Character : MonoBehaviour
{
    /*
     * Variables heredadas
     */
    //Variables power up
    public IPowerUp[] miListaPowerUp = new IPowerUp[3];
    
    //serialized variable
    [SerializeField]
    protected Transform limitesContenedor;

    /** Variables para el PowerUp Disco */
    [HideInInspector]
    public Coroutine lastCoroutine; //lastCourutine es para persistir en la memoria la última corrutina que se ejecutó; permite cancelar eventos
    /** Disco Pegado */
    [HideInInspector]
    public bool discoPegado = false;

    //Variables de powerUp
    public bool usingPowerUp { get; set; }
    public TipoPowerUp tipoPowerUpUsando { get; set; }
    public bool IsBig { get; set; }
    /// <summary>
    /// Slot of the power-up now running, or -1 when none is; EndingPowerUp indexes miListaPowerUp
    /// with it.
    /// </summary>
    public int indicePWUsando { get; set; }

    /*
     * Variables PowerUps
     */
    [HideInInspector]
    public bool PWDiscoPegado;
    [HideInInspector]
    public bool mareadoPowerUp;

    /*
     * Serialized Variable
     */
    [SerializeField]
    private Gradient gradiente;

    public virtual void Start()
    {
        /* PowerUps */
        usingPowerUp = false;
        IsBig = false; 
        indicePWUsando = -1;
        lastCoroutine = null;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        /* POWER UPS */
        if (other.tag == "PowerUp")
        {
            //HAY POWER UPS EN LA LISTA Y HAY ESPACIO EN LA LISTA
            if (ValidarPW(other.GetComponent<IPowerUp>(), this))
            {
                // When every slot is taken, the pickup is left in the scene and its CruzFill child
                // is shown instead.
                if (!IsListaPowerUpsFull())
                {
                    /**
                     *  aca inicia la traslacion del powerup al efecto visual
                     */
                    PowerUpPadre instance = other.GetComponent<PowerUpPadre>();

                    if (this is Enemigo)
                    {
                        // IndiceInsertarPowerUp and InsertarPowerUp both pick the first null slot,
                        // so the effect's index matches the slot the power-up is stored in.
                        int indexInsertarEfectoVisual = IndiceInsertarPowerUp();

                        if (indexInsertarEfectoVisual != -1)
                        {
                            other.GetComponent<PowerUpPadre>().transform.Find("CruzFill").gameObject.SetActive(false);

                            instance.ColocarItemVisual(indexInsertarEfectoVisual, "EnemigoItemPowerUp");

                            // Hiding the sprite and disabling the collider keeps the pickup from
                            // triggering again while its particle effect flies to the slot.
                            instance.GetComponent<SpriteRenderer>().enabled = false;
                            instance.GetComponent<Collider2D>().enabled = false;

                            var main = instance.GetComponent<ParticleSystem>().main;
                            main.startColor = gradiente;
                            instance.GetComponent<ParticleSystem>().Play();

                            instance.StartCoroutine(instance.TrayectoEfectoEnemigo(indexInsertarEfectoVisual));
                        }
                    }
                    else if (this is Jugador)
                    {
                        int indexInsertarEfectoVisual = Jugador.Instance.IndiceInsertarPowerUp();

                        if (indexInsertarEfectoVisual != -1)
                        {
                            other.GetComponent<PowerUpPadre>().transform.Find("CruzFill").gameObject.SetActive(false);

                            instance.ColocarItemVisual(indexInsertarEfectoVisual, "JugadorItemPowerUp");

                            instance.GetComponent<SpriteRenderer>().enabled = false;
                            instance.GetComponent<Collider2D>().enabled = false;

                            var main = instance.GetComponent<ParticleSystem>().main;
                            main.startColor = gradiente;
                            instance.GetComponent<ParticleSystem>().Play();

                            instance.StartCoroutine(instance.TrayectoEfectoJugador(indexInsertarEfectoVisual));
                        }
                    }


                    // Stored for any character that passed validation, even one that is neither
                    // Enemigo nor Jugador and so gets no visual effect.
                    IPowerUp powerUp = other.GetComponent<IPowerUp>();
                    InsertarPowerUp(powerUp);
                }
                else
                {
                    other.GetComponent<PowerUpPadre>().transform.Find("CruzFill").gameObject.SetActive(true);
                }


            }
        } 
        else if (other.tag == "Disco"){
            // The disc is stopped and made kinematic so physics no longer moves it.
            // EscalaBaseTrapecio is turned off, and the disc is parented to this character so it
            // travels with it.
            if (PWDiscoPegado)
            {
                other.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                other.gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
                other.gameObject.GetComponent<EscalaBaseTrapecio>().enabled = false;
                other.gameObject.transform.SetParent(gameObject.transform);
                gameObject.transform.Find("DiscoPegado").gameObject.SetActive(false);
                discoPegado = true;
                if (this is Jugador)
                {
                    gameObject.GetComponent<Animator>().SetInteger("pwTenazaOpen", 1);
                    // The player holds the disc at local y = 2 and the enemy at y = -2; x is
                    // random between -0.8 and 1.2.
                    other.gameObject.transform.localPosition = new Vector2(Random.Range(-0.8f,1.2f),2);
                } else if (this is Enemigo)
                {
                    gameObject.GetComponent<Animator>().SetInteger("pwTenazaOpen", 1);
                    other.gameObject.transform.localPosition = new Vector2(Random.Range(-0.8f, 1.2f), -2);
                }
            }
        }
    }

    /// <summary>
    /// Fills the first null slot and stops; with no null slot the power-up is silently not stored.
    /// </summary>
    private void InsertarPowerUp(IPowerUp powerUp)
    {
        bool insertado = false;

        for (int i = 0; !insertado && i < miListaPowerUp.Length; i++)
        {

            if (miListaPowerUp[i] == null)
            {

                miListaPowerUp[i] = powerUp;
                insertado = true;

            }
        }
    }

    /// <summary>
    /// Returns the first empty slot, or -1 when all three are filled. For example, with slot 0
    /// filled and slot 1 empty, it returns 1.
    /// </summary>
    public int IndiceInsertarPowerUp()
    {
        for (int i = 0; i < miListaPowerUp.Length; i++)
        {

            if (miListaPowerUp[i] == null)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Runs one power-up from slot indice. Callers may keep the returned coroutine in
    /// lastCoroutine.
    /// </summary>
    public IEnumerator TimeWait(IPowerUp powerUp , int indice)
    {

        if (this is Jugador)
        {
            animLian.Instance.LanzarPW();
        }
        else if(this is Enemigo)
        {
            RoundManager.Instance.PWAnimEnemy();
        }

        // These three values must be set before PowerUpAction runs, since EndingPowerUp only acts
        // while usingPowerUp is true and reads indicePWUsando.
        usingPowerUp = true;
        tipoPowerUpUsando = powerUp.GetTipoPowerUp();
        indicePWUsando = indice;

        powerUp.PowerUpAction(this);

        // After GetDuracion seconds the power-up ends on its own; EndingPowerUp can also be called
        // earlier, and its usingPowerUp check makes a second call do nothing.
        yield return new WaitForSeconds(powerUp.GetDuracion());

        EndingPowerUp();

    }

    public void EndingPowerUp()
    {
        if (usingPowerUp)
        {
            /**
             * Eliminar efecto visual
             */
            if (this is Jugador)
            {
                PowerUpsManager.Instance.EliminarItemVisual(indicePWUsando, "JugadorItemPowerUp");
            }
            else if (this is Enemigo)
            {
                PowerUpsManager.Instance.EliminarItemVisual(indicePWUsando, "EnemigoItemPowerUp");
            }

            // PowerUpExit must run before ExitPowerUp, which nulls the slot this call reads.
            miListaPowerUp[indicePWUsando].PowerUpExit(this);

            ExitPowerUp(indicePWUsando);
            usingPowerUp = false;
            indicePWUsando = -1;
            lastCoroutine = null;
        }
    }

    private void ExitPowerUp(int indice)
    {

        // An Enemigo is returned to PasivoPowerUpState before its slot is freed.
        if (this is Enemigo)
        {
            ((Enemigo)this).CambiarEstadoPowerUp(new PasivoPowerUpState(),-1);
        }

        miListaPowerUp[indice] = null;
    }

    /// <summary>
    /// The running power-up is ended first, so its exit logic and visual removal happen before all
    /// slots are nulled.
    /// </summary>
    public void ClearPowerUps()
    {
        if (usingPowerUp)
        {
            EndingPowerUp();
        }
        for (int i = 0; i < miListaPowerUp.Length; i++)
        {
            miListaPowerUp[i] = null;
        }
    }

    /// <summary>
    /// Counts filled slots against the array length. For example, 2 filled out of 3 gives false.
    /// </summary>
    public bool IsListaPowerUpsFull()
    {
        int contPowerUpFull = 0;

        for (int i = 0; i < miListaPowerUp.Length; i++)
        {
            if (miListaPowerUp[i] != null)
            {
                contPowerUpFull++;
            }
        }

        // True when no null slot remains.
        if (contPowerUpFull == miListaPowerUp.Length)
        {
            return true;
        }

        return false;
    }

    protected int EncontrarPowerUp(string powerUp)
    {

        for (int i = 0; i < miListaPowerUp.Length; i++)
        {
            if (miListaPowerUp[i] != null)
            {
                // Matches by the type's ToString name and returns the lowest slot holding it, or
                // -1.
                if (miListaPowerUp[i].GetTipoPowerUp().ToString().Equals(powerUp))
                {
                    return i;
                }
            }
        }


        return -1;
    }

    /// <summary>
    /// Returns the lowest filled slot, or -1 when the list is empty.
    /// </summary>
    protected int EncontrarPrimerPowerUp()
    {

        for (int i = 0; i < miListaPowerUp.Length; i++)
        {
            if (miListaPowerUp[i] != null)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Decides whether a character may take a power-up based on its level.
    /// </summary>
    private bool ValidarPW(IPowerUp powerUp , Character character)
    {
        if(character is Enemigo)
        {
            Enemigo enemigo = (Enemigo)character;

            // An enemy takes level 0 power-ups or ones matching its own level. For example, an
            // enemy at level 2 takes levels 0 and 2.
            if (powerUp.GetNivel() == 0 || powerUp.GetNivel() == enemigo.GetNivel())
            {
                return true;
            }
        } else if( character is Jugador)
        {
            // The player takes only power-ups whose level is below that of the Enemigo found in
            // the scene. For example, with the enemy at level 2, the player takes levels 0 and 1.
            if(powerUp.GetNivel() < FindObjectOfType<Enemigo>().GetNivel())
            {
                return true;
            }
        }

        return false;

    }

}
