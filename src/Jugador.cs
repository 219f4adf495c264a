using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//Esta clase permite gestionar todo lo que el jugador puede hacer
//  -Controlar su moviiento
//  -Lanzar disparo/ataque
//  -Chocar con otros objetos
//  -Recibir power-ups y usarlos
//******************************************************************
public class Jugador : Character
{
    #region Private Fields
    private static Jugador instance;
    public AudioClip sonidoAtaque;
    private AudioSource AttackSound;
    private bool puedoMoverme;
	private Collider2D colisionadorJugador;
	private Rigidbody2D cuerpoRigido;
	private float velocityX = 1.5f, velocityY = 1.5f;
	private Vector2 MousePosicion;

	/// <summary>
	/// Puntos que definen los limites del jugador(Tomará 2 puntos por parabola)
	/// </summary>
	[SerializeField] private Transform[] jugadorLimitesIzq;
	[SerializeField] private Transform[] jugadorLimitesDer;

	/// <summary>
	/// Guarda el antiguo limite superior del jugador
	/// </summary>
	private float antiguoLimiteSuperior;

	/// <summary>
	/// Guarda el antiguo limite inferior del jugador
	/// </summary>
	private float antiguoLimiteInferior;

	/// <summary>
	/// Limites del jugador
	/// </summary>
	private Limites jugadorLimites;

	private bool inAttaking;

    #endregion

    #region Public Properties

    /// <summary>
    /// Singleton
    /// </summary>
    public static Jugador Instance
    {
        get
        {
            if (instance == null)
            {
                // Searched lazily once and then cached. It can stay null if there is no Jugador in
                // the scene.
                instance = FindObjectOfType<Jugador>();
            }

            return instance;
        }
    }

    public Sprite spriteOriginal
    {
        get;
        private set;
    }

	[HideInInspector]
	public bool aguaTiburonContact;

	[HideInInspector]
	public float lag;
    #endregion

    #region Public Methods

    /// <summary>
    /// Inicializa los componentes y los limites del jugador
    /// </summary>
    public override void Start()
    {
        base.Start();
        AttackSound = GetComponent<AudioSource>();
        puedoMoverme = true; 
        colisionadorJugador = GetComponent<Collider2D>();
        cuerpoRigido = GetComponent<Rigidbody2D>();

        jugadorLimites =
            new Limites(
                limitesContenedor.GetChild(0).position.y,
                limitesContenedor.GetChild(1).position.y,
                limitesContenedor.GetChild(2).position.x,
			    limitesContenedor.GetChild(3).position.x);


		spriteOriginal = GetComponent<SpriteRenderer>().sprite;
		aguaTiburonContact = false;
	}

    private void Update()
    {
        // A click only starts a strike when the paddle is below the third limit child's y and no
        // strike is running. The inAttaking flag blocks overlapping coroutines.
        if (Input.GetMouseButtonDown(0) && transform.position.y < limitesContenedor.GetChild(2).position.y && !inAttaking)
        {
            inAttaking = true;
            StartCoroutine(transicionAtaque(transform.position.y, transform.position.y + 3));
            AttackSound.clip = sonidoAtaque;
            AttackSound.Play();
        }

		// Power-up input is read each frame, so no press is missed; not while paused.
		if (Time.timeScale > 0)
			UsarPowerUp();
    }

    /// <summary>
    /// Metodo que se actualiza en intervalos regulares.
    /// El intervalo se establece en TimeManager
    /// </summary>
    private void FixedUpdate()
    {
        // Mouse following pauses during a strike, so the coroutine has sole control of the body.
        if (!inAttaking)
        {
            MousePosicion = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            //verifica si el jugador se puede mover

            if (puedoMoverme)
            {
                //Si el jugador no panico por PowerUp...
                if(!mareadoPowerUp)
                {
                    //Se limita la posición de la paleta delimitando por los limites del jugador
                    Vector2 posicionRestringida =
                        new Vector2(
                        Mathf.Clamp(MousePosicion.x, LimitarX(jugadorLimitesIzq[0], jugadorLimitesIzq[1]), LimitarX(jugadorLimitesDer[0], jugadorLimitesDer[1])),
                        Mathf.Clamp(MousePosicion.y, jugadorLimites.Abajo, jugadorLimites.Arriba));

                    //Se calcula el suavizado
                    float x = Mathf.SmoothDamp(cuerpoRigido.position.x, posicionRestringida.x, ref velocityX, lag);
                    // velocityX/Y are persistent SmoothDamp state. Resetting them would cause
                    // jerks. A lag of 0 means instant tracking.
                    float y = Mathf.SmoothDamp(cuerpoRigido.position.y, posicionRestringida.y, ref velocityY, lag);
                    Vector2 posicionSuavizada = new Vector2(x, y);

                    //La posición del rigidbody se establece a partir de la posición elegida y el suavizado
                    cuerpoRigido.MovePosition(posicionSuavizada);
                }

                // The cursor is hidden only while control is enabled.
                Cursor.visible = false;
            }
        }
    }

    /// <summary>
    /// The player strikes upward by 3 units, the mirror of the enemy's stroke.
    /// </summary>
    private IEnumerator transicionAtaque(float posicionInicial, float limite)
    {
        if (discoPegado)
        {
            Animator anim = GetComponent<Animator>();
            anim.SetInteger("pwTenazaClose", 1);
            GameObject disco = GameObject.Find("Disco");
            disco.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            disco.transform.SetParent(GameObject.Find("GameZone").transform);
            disco.GetComponent<EscalaBaseTrapecio>().enabled = true;
            while (transform.position.y < limite)
            {
                    //going up
                    cuerpoRigido.MovePosition(new Vector2(transform.position.x, transform.position.y + 2));
                    yield return new WaitForSeconds(0.01f);
            }
            while (transform.position.y > posicionInicial)
            {
                    //going down
                    cuerpoRigido.MovePosition(new Vector2(transform.position.x, transform.position.y - 2));
                    yield return new WaitForSeconds(0.01f);
            }
        }
        else
        {
            while (transform.position.y < limite)
            {
                //going up
                cuerpoRigido.MovePosition(new Vector2(transform.position.x, transform.position.y + 0.9f));
                yield return new WaitForSeconds(0.01f);
            }
            while (transform.position.y > posicionInicial)
            {
                //going down
                cuerpoRigido.MovePosition(new Vector2(transform.position.x, transform.position.y - 0.9f));
                yield return new WaitForSeconds(0.01f);
            }
        }
        inAttaking = false;
        discoPegado = false;
        if (PWDiscoPegado)
        {
            transform.Find("DiscoPegado").gameObject.SetActive(true);
        }
    }

    //Calcula el valor de X
    private float LimitarX(Transform punto1, Transform punto2)
    {
        //Pendiente
        float pendiente = (punto1.position.y - punto2.transform.position.y) / (punto1.transform.position.x - punto2.transform.position.x);

        //El -1 se mulptiplica para compensar la posición de Y
        float intercepto = -1 * ((pendiente * punto1.transform.position.x) - punto1.transform.position.y);

        // Solves the line through the two points for x at the paddle's current y. Example: points
        // (0,0) and (2,4) give slope 2 and intercept 0, so at y=3 x=1.5. Points with the same x
        // divide by zero.
        return (transform.position.y - intercepto) / pendiente;

    }

	/// <summary>
	/// Este método se encarga de en base al cursor, usar los powerUps
	/// </summary>
	private void UsarPowerUp()
	{

		if (Input.GetMouseButtonDown(1))
		{
			int indice = EncontrarPrimerPowerUp();

			if (indice != -1 && !usingPowerUp)
				lastCoroutine = StartCoroutine(TimeWait(miListaPowerUp[indice], indice));

		}

		// Keys 1 to 3 fire slots 0 to 2 directly. This assumes miListaPowerUp has at least three
		// entries.
		if (Input.GetKeyDown("1") && miListaPowerUp[0] != null && !usingPowerUp)
		{
			lastCoroutine = StartCoroutine(TimeWait(miListaPowerUp[0], 0));
		}
		if (Input.GetKeyDown("2") && miListaPowerUp[1] != null && !usingPowerUp)
		{
			lastCoroutine = StartCoroutine(TimeWait(miListaPowerUp[1], 1));
		}
		if (Input.GetKeyDown("3") && miListaPowerUp[2] != null && !usingPowerUp)
		{
			lastCoroutine = StartCoroutine(TimeWait(miListaPowerUp[2], 2));
		}
	}

	public override void OnTriggerEnter2D(Collider2D other)
	{
		base.OnTriggerEnter2D(other);
		// Matches the instantiated effect by its exact clone name.
		if (other.name == "mordidaTiburonFX(Clone)")
		{
			StartCoroutine(CorrutinaUniversal.Instance.FlashingDamage(this));
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.name == "mordidaTiburonFX(Clone)")
		{
			this.GetComponent<SpriteRenderer>().color = Color.white;
			vida.Instance.hit = false;
			// Clears the hit flag and the Lian animation only when leaving the bite area, not the
			// water.
			animLian.Instance.LianAnim.SetInteger("ejectLian", 0);
		}

		if (other.name == "aguaTiburonFX(Clone)")
		{
			this.GetComponent<SpriteRenderer>().color = Color.white;
		}
	}

    /// <summary>
    /// Retorna los limites del lado izquierdo
    /// </summary>
    public Transform[] GetLimitesIzquierdo()
    {
        return this.jugadorLimitesIzq;
    }

	/// <summary>
	/// Retorna los limites del lado derecho
	/// </summary>
	public Transform[] GetLimitesDerecho()
	{
		return this.jugadorLimitesDer;
	}

	/// <summary>
	/// Establece un valor para el limite superior del jugador 
	/// </summary>
	public void SetLimitesSuperior(float valor)
	{
		this.jugadorLimites.Arriba = valor;
	}

	/// <summary>
	/// Establece un valor para el limite inferior del jugador
	/// </summary>
	public void SetLimitesInferior(float valor)
	{
		this.jugadorLimites.Abajo = valor;
	}

	/// <summary>
	/// Establece un valor para el antiguo  limite superior del jugador 
	/// </summary>
	public void SetAntiguoLimitesSuperior(float valor)
	{
		this.antiguoLimiteSuperior = valor;
	}

	/// <summary>
	/// Establece un valor para el antiguo limite inferior del jugador 
	/// </summary>
	public void SetAntiguoLimitesInferior(float valor)
	{
		this.antiguoLimiteInferior = valor;
	}

	/// <summary>
	/// Retorna el antiguo limite superior del jugador
	/// </summary>
	public float GetAntiguoLimitesSuperior()
	{
		return this.antiguoLimiteSuperior;
	}

	/// <summary>
	/// Retorna el antiguo limite inferior del jugador
	/// </summary>
	public float GetAntiguoLimitesInferior()
	{
		return this.antiguoLimiteInferior;
	}

	/// <summary>
	/// Retorna los limites del jugador
	/// </summary>
	public Limites GetLimites()
	{
		return this.jugadorLimites;
	}
	#endregion
}
