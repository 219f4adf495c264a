/*Unity Engine*/
using UnityEngine;

/*Systems*/
using System;
using System.Collections;
using System.Collections.Generic;
using System.Resources;


/// <summary>
/// 
/// Clase principal del enemigo.
/// 
/// </summary>

/**Clase Enemigo**/
public class Enemigo : Character
{
    #region Public Fields
    public AudioClip ataqueEnemigo;

    #endregion

    #region Private Fields
    private AudioSource EnemyAttack;

	//Velocidad máxima que puede ser alcanzada por el enemigo
    private float maximaVelocidad;

	//Guardar la velocidad anterior
    private float antiguaVelocidad;

	//Límite de movimientos del enemigo
    private Limites enemigoLimites;

    /// <summary>
    /// Referencia al objeto contenedor que tiene los limites
    /// de la bola
    /// </summary>
    [SerializeField] private Transform bolaLimitesContenedor;

	/// <summary>
	/// Limites del disco
	/// </summary>
	private Limites bolaLimites;

    /// <summary>
    /// Referencia al rigidbody del disco
    /// </summary>
    [SerializeField] private Rigidbody2D discoCuerpoRigido;

    /// <summary>
    /// Nivel del enemigo actual.
    /// Este valor debe ser configurado desde el editor.
    /// </summary>
    [SerializeField] private int nivel;

    /// <summary>
    /// Nombre del enemigo actual.
    /// Este valor debe ser configurado desde el editor.
    /// </summary>
    [SerializeField] private String nombreEnemigo;

    /// <summary>
    /// Rigidbody del enemigo
    /// </summary>
    private Rigidbody2D enemigoCuerpoRigido;

	Vector2 destino;

	/// <summary>
	/// Guarda la posición inicial del enemigo
	/// </summary>
	private Vector2 posicionInicial;

	private float desfaseX;
	private float desfaseY;

    /// <summary>
    /// Estado actual de la maquina de estados
    /// </summary>
    private IEnemyState estadoActual;

	/// <summary>
	/// Estado actual de la maquina de estados del poderUp actual
	/// </summary>
	private IPowerUpState estadoActualPowerUp;

    /// <summary>
    /// Tiempo actual que lleva el estado, igual a las horas del reloj
    /// </summary>
    private float timerState;
	/// <summary>
	/// Tiempo actual que dura el estado
	/// </summary>
	private float durationState;

    /// <summary>
    /// Guarda el antiguo limite superior del enemigo
    /// </summary>
    private float antiguoLimiteSuperior;

    /// <summary>
    /// Guarda el antiguo limite inferior del enemigo
    /// </summary>
    private float antiguoLimiteInferior;

    /// <summary>
    /// Guarda el antiguo limite izquierdo del enemigo
    /// </summary>
    private float antiguoLimiteIzquierdo;

    /// <summary>
    /// Guarda el antiguo limite derecho del enemigo
    /// </summary>
    private float antiguoLimiteDerecho;

	private Vector2 destinoPowerUp;

	/// <summary>
	/// Vida mínima del enemigo antes de cambiar la probabilidad de obtener un poderUp
	/// </summary>
	private float vidaMinima;

	/// <summary>
	/// Probabilidad de que el enemigo "active un poder" en algún limbo temporal de la partida
	/// </summary>
	private int probabilidadUsoPW;

	/// <summary>
	/// Booleano para controlar el efecto del disco pegado
	/// </summary>
	private bool firstDiscoPegado;

	private bool fueraDeRango = true;

	#endregion

	#region Public Properties
	[HideInInspector]
    public bool onDiscoClone;

    [HideInInspector]
    public bool enemyUsingDiscoClone;

	private Vector2 porteriaEnemiga;
	
	#endregion

   
	/// <summary>
	/// Unity Event Funtion
	/// Reference: https://docs.unity3d.com/ScriptReference/MonoBehaviour.Start.html
	/// </summary>
	public override void Start()
    {
        base.Start();
        EnemyAttack = GetComponent<AudioSource>();

		//Establecemos las dificultades de volocidad y probabilidad de obtener PowerUps
        switch (nivel)
        {
			case 1:
				// Level 1 is the easiest: it uses power-ups least often (1 in about 800 rolls) and
				// has the lowest top speed. Level 5 is the hardest, with 1 in about 250 and speed
				// 15. Any other level leaves all three values at zero, so the enemy never moves.
				vidaMinima = 250;
				probabilidadUsoPW = 800;
				maximaVelocidad = 8;
				break;
			case 2:
				vidaMinima = 275;
				probabilidadUsoPW = 700;
				maximaVelocidad = 10;
				break;
			case 3:
				vidaMinima = 300;
				probabilidadUsoPW = 600;
				maximaVelocidad = 11;
				break;
			case 4:
				vidaMinima = 325;
				probabilidadUsoPW = 400;
				maximaVelocidad = 14;
				break;
			case 5:
				vidaMinima = 350;
				probabilidadUsoPW = 250;
				maximaVelocidad = 15;
				break;
		}

        //Tomamos el rigidbody del componente
        enemigoCuerpoRigido = GetComponent<Rigidbody2D>();
		//Se guarda la posición inicial del enemigo
		posicionInicial = enemigoCuerpoRigido.position;

		//Establecemos los limites del enemigo, a partir de las posiciones
		//de un objeto con hijos GameObjects vacios
		enemigoLimites =
            new Limites(
                limitesContenedor.GetChild(0).position.y,
                limitesContenedor.GetChild(1).position.y,
                limitesContenedor.GetChild(2).position.x,
                limitesContenedor.GetChild(3).position.x);


		//Establecemos los limites de la bola
		bolaLimites =
		   new Limites(
			   bolaLimitesContenedor.GetChild(0).position.y,
			   bolaLimitesContenedor.GetChild(1).position.y,
			   bolaLimitesContenedor.GetChild(2).position.x,
			   bolaLimitesContenedor.GetChild(3).position.x);


		//Estado por defecto
		if (UnityEngine.Random.Range(1, 3) == 1)
			CambiarEstado(new DefenseState());
		else
			CambiarEstado(new AttackState());


		//Estado por defecto de los poderUps
		CambiarEstadoPowerUp(new PasivoPowerUpState(), -1);

		destinoPowerUp = Vector2.zero;
	}


	/// <summary>
	/// Este método retorna la posición en Y del objeto lateral de cambio de estados,
	/// la posición en Y del disco,
	/// y la magnitud de la velocidad lineal del disco
	/// </summary>
	public float[] BolaValores()
	{
		// Element 0 is the y of the fourth limit child, element 1 is the puck's y, element 2 is
		// its speed. Callers depend on this order.
		return new float[] { limitesContenedor.GetChild(3).position.y, discoCuerpoRigido.position.y,  discoCuerpoRigido.velocity.magnitude };
	}

	/// <summary>
	/// Unity Event Funtion
	/// Reference: https://docs.unity3d.com/ScriptReference/MonoBehaviour.Update.html
	/// </summary>
	private void Update()
    {
		
	}

	/// <summary>
	/// Unity Event Funtion
	/// Reference: https://docs.unity3d.com/ScriptReference/MonoBehaviour.FixedUpdate.html
	/// </summary>
	private void FixedUpdate()
    {
        // The move state runs before the power-up state in every physics step, so a power-up
        // destination set this step only takes effect in the next Move.
        estadoActual.Execute();
		estadoActualPowerUp.PowerUpUpdate();
	}


    /// <summary>
    /// Cambia el limite superior del enemigo y de la bola
    /// </summary>
    public void CambiarLimites(bool limiteDefensivo)
    {
		// The defensive limit uses the third child's y as the new top edge for both the enemy and
		// the puck. Otherwise the fourth child's y is used. Only Arriba changes.
		if (limiteDefensivo)
		{
			enemigoLimites.Arriba = limitesContenedor.GetChild(2).position.y;
			bolaLimites.Arriba = bolaLimitesContenedor.GetChild(2).position.y;
		}
		else
		{
			enemigoLimites.Arriba = limitesContenedor.GetChild(3).position.y;
			bolaLimites.Arriba = bolaLimitesContenedor.GetChild(3).position.y;
		}
	}

    /// <summary>
    /// Este método retorna true cuando el enemigo se encuentra en un estado de ataque
    /// </summary>
    public bool IsHitState()
    {
        if (estadoActual is HitState)
            return true;
        else
            return false;
    }

	/// <summary>
	/// Mueve al enemigo
	/// </summary>
	public void Move()
	{
		//Solo se mueve el enemigo si no está mareado
		if (!mareadoPowerUp)
		{
			float velocidadActualEnemigo;

			if (onDiscoClone)
			{
				// With clone pucks on the field, the enemy chases the candidate nearest
				// porteriaEnemiga. That value is never assigned here, so it stays (0,0) unless set
				// elsewhere.
				velocidadActualEnemigo = UnityEngine.Random.Range(maximaVelocidad * 0.6f, maximaVelocidad);

				Vector2 discoClone = OnDiscoClone();

				// The target is on the far side of the puck limit, so the enemy only tracks it
				// along x and stays on its starting row.
				if (discoClone.y < bolaLimites.Arriba)
					destino = new Vector2(Mathf.Clamp(discoClone.x, enemigoLimites.Izquierda, enemigoLimites.Derecha), posicionInicial.y);
				else
				{
					destino = new Vector2(Mathf.Clamp(discoClone.x, enemigoLimites.Izquierda, enemigoLimites.Derecha), Mathf.Clamp(discoClone.y, enemigoLimites.Arriba, enemigoLimites.Abajo));

					// A strike is only started against a clone when enemyUsingDiscoClone is set
					// and the target is within strike range.
					if (enemyUsingDiscoClone && RemateDiscoClone(discoClone))
						CambiarEstado(new HitState());
				}
			}
				
			//Si el disco y el enemigo estan en lados opuestos de la cancha
			else if (discoCuerpoRigido.position.y < bolaLimites.Arriba && !discoPegado && !onDiscoClone)
			{
				//Esta asignación sucede unicamente al volver a estar dentro de los límites
				if (fueraDeRango)
				{
					fueraDeRango = false;
					// Int overload of Random.Range: the max is exclusive, so the offset is -2, -1,
					// 0 or 1. It is rolled once each time the puck crosses back to the far side,
					// not every frame.
					desfaseX = UnityEngine.Random.Range(-2, 2);
				}

				// It drifts slowly while the puck is far away, at 10 to 30 % of top speed.
				velocidadActualEnemigo = maximaVelocidad * UnityEngine.Random.Range(0.1f, 0.3f);

				destino = new Vector2(Mathf.Clamp(discoCuerpoRigido.position.x + desfaseX, enemigoLimites.Izquierda, enemigoLimites.Derecha), posicionInicial.y);
			}

			else if (discoPegado && !onDiscoClone)
			{
				// When the puck is stuck, it picks a corner opposite to the puck's local x, only
				// once per grab. The LimitTriggerX/Y triggers then flip the signs so the enemy
				// bounces between the limits.
				if (discoCuerpoRigido.transform.localPosition.x > 0 && !firstDiscoPegado)
				{
					desfaseX = -7;
					desfaseY = 6;
					firstDiscoPegado = true;
				}
				else if (discoCuerpoRigido.transform.localPosition.x < 0 && !firstDiscoPegado)
				{
					desfaseX = 7;
					desfaseY = -6;
					firstDiscoPegado = true;
				}

				velocidadActualEnemigo = maximaVelocidad * UnityEngine.Random.Range(0.1f, 0.5f);

				destino = new Vector2(Mathf.Clamp(desfaseX, enemigoLimites.Izquierda, enemigoLimites.Derecha), Mathf.Clamp(desfaseY, enemigoLimites.Arriba, enemigoLimites.Abajo));

				// Strikes once its y falls in the 3.8 to 4 band, unless it is already striking.
				if (IsZonaRemate() && !IsHitState())
					CambiarEstado(new HitState());
			}
			//Si el disco y el enemigo están del mismo lado en la cancha
			else
			{
				fueraDeRango = true;
				// On the same side it chases at 40 to 100 % of top speed, clamped to its own area.
				velocidadActualEnemigo = UnityEngine.Random.Range(maximaVelocidad * 0.4f, maximaVelocidad);

				destino = new Vector2(Mathf.Clamp(discoCuerpoRigido.position.x, enemigoLimites.Izquierda, enemigoLimites.Derecha), Mathf.Clamp(discoCuerpoRigido.position.y, enemigoLimites.Arriba, enemigoLimites.Abajo));
			}

			//Si hay destino de powerUp (poder), se mueve hacia él
			if (!destinoPowerUp.Equals(Vector2.zero))
				enemigoCuerpoRigido.MovePosition(Vector2.MoveTowards(enemigoCuerpoRigido.position, destinoPowerUp, velocidadActualEnemigo * Time.fixedDeltaTime));
			else
				enemigoCuerpoRigido.MovePosition(Vector2.MoveTowards(enemigoCuerpoRigido.position, destino, velocidadActualEnemigo * Time.fixedDeltaTime));
		}
	}

    /// <summary>
    /// Este método es usado para cambiar el estado de la maquina de estados del movimiento del enemigo
    /// entre esos tres estados de Hit, Attack y Defense
    /// </summary>
    public void CambiarEstado(IEnemyState nuevoEstado)
    {
        //Si el estado actual es diferente a null establecemos
        //un nuevo estado
        if (estadoActual != null)
            estadoActual.Exit();

        //El estado actual sera igual al nuevo estado
        //que quiero establecer
        estadoActual = nuevoEstado;

        //llamamos al nuevo estado
        //y le pasamos la referencia al entidad enemigo
        //en este caso "this"
        estadoActual.Enter(this);
    }

	/// <summary>
	/// Este método es usado para cambiar el estado de la maquina de estados de los powerUps
	/// Este solo tiene para llamar a los estados: Activo, Pasivo y Cooldown
	/// </summary>
	public void CambiarEstadoPowerUp(IPowerUpState nuevoEstado, int indice)
	{
		//Si el estado actual es diferente a null establecemos
		//un nuevo estado
		if (estadoActualPowerUp != null)
			estadoActualPowerUp.PowerUpExit();

		//El estado actual sera igual al nuevo estado
		//que quiero establecer
		estadoActualPowerUp = nuevoEstado;

		//llamamos al nuevo estado
		//y le pasamos la referencia al entidad enemigo
		//en este caso "this"
		estadoActualPowerUp.PowerUpEnter(this,indice);
	}

	/// <summary>
	/// The enemy strikes downwards: it goes down to limite, then back up to posicionInicial. Each
	/// 0.01 s wait is at least one frame, so a stroke takes several frames. The steps are 2 units
	/// with a stuck puck and 0.9 otherwise, so it can overshoot either end by up to one step.
	/// </summary>
	public IEnumerator transicionAtaque(float posicionInicial, float limite)
	{
		// The puck is released before the stroke: it goes back to Dynamic, gets reparented to
		// GameZone and has its scaling turned back on.
		if (discoPegado)
		{
			Animator anim = GetComponent<Animator>();
			anim.SetInteger("pwTenazaClose", 1);
			GameObject disco = GameObject.Find("Disco");
			disco.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
			disco.transform.SetParent(GameObject.Find("GameZone").transform);
			disco.GetComponent<EscalaBaseTrapecio>().enabled = true;

			firstDiscoPegado = false;
			while (transform.position.y > limite)
			{
				//bajando
				enemigoCuerpoRigido.MovePosition(new Vector2(transform.position.x, transform.position.y - 2));
				EnemyAttack.clip = ataqueEnemigo;
				// The attack clip restarts on every downward step.
				EnemyAttack.Play();
				yield return new WaitForSeconds(0.01f);
			}
			while (transform.position.y < posicionInicial)
			{
				//subiendo
				enemigoCuerpoRigido.MovePosition(new Vector2(transform.position.x, transform.position.y + 2));
				yield return new WaitForSeconds(0.01f);
			}
		}
		else
		{
			while (transform.position.y > limite)
			{
				//going down
				enemigoCuerpoRigido.MovePosition(new Vector2(transform.position.x, transform.position.y - 0.9f));
				EnemyAttack.clip = ataqueEnemigo;
				EnemyAttack.Play();
				yield return new WaitForSeconds(0.01f);
			}
			while (transform.position.y < posicionInicial)
			{
				//going up
				enemigoCuerpoRigido.MovePosition(new Vector2(transform.position.x, transform.position.y + 0.9f));
				yield return new WaitForSeconds(0.01f);
			} 
		}
		// DefenseState's Enter runs before AfectarTiempo, so the saved timer and duration
		// overwrite whatever Enter set.
		CambiarEstado(new DefenseState());
		estadoActual.AfectarTiempo(timerState, durationState);
		discoPegado = false;
		// If the sticky-puck power-up is still active, the grip object is shown again for the next
		// grab.
		if (PWDiscoPegado)
		{
			transform.Find("DiscoPegado").gameObject.SetActive(true);
		}
	}

	// verifica si el disco está dentro del radio de ataque
	// retorna true si está dentro del radio 
	// retorna false si no esta dentro del radio
	public bool RemateDisco()
	{
		// In range means within ±0.2 in x and from 0 (exclusive) to 3 units below the enemy. Never
		// in range while PWDiscoPegado is active.
		if (!PWDiscoPegado && discoCuerpoRigido.transform.position.x < this.transform.position.x + 0.2f
			&& discoCuerpoRigido.transform.position.x > this.transform.position.x - 0.2f
			 && this.transform.position.y - discoCuerpoRigido.transform.position.y > 0
			 && this.transform.position.y - discoCuerpoRigido.transform.position.y <= 3)
		{
			return true;
		}

		return false;
	}

    public bool RemateDiscoClone(Vector2 discoClone)
    {
		if (!PWDiscoPegado && discoClone.x < this.transform.position.x + 0.2f
			&& discoClone.x > this.transform.position.x - 0.2f
			 && this.transform.position.y - discoClone.y > 0
			 && this.transform.position.y - discoClone.y <= 3)
		{
			return true;
		}

		return false;
	}

	private bool IsZonaRemate()
	{
		// A fixed world-space band, not tied to the limit objects.
		if (transform.position.y >= 3.8f && transform.position.y <= 4f)
			return true;
		return false;
	}

	// Set timer state
	public void SetTimerState(float valor)
	{
		timerState = valor;
	}

	public void SetDurationState(float valor)
	{
		durationState = valor;
	}

	/// <summary>
	/// Checkea si el enemigo esta colisionando con algo
	/// </summary>
	public override void OnTriggerEnter2D(Collider2D other)
    {
		base.OnTriggerEnter2D(other);
		//Si uno de los colliders tocados es un powerUp no debe salirse del mapa...
		if (other.tag == "PowerUp")
		{
			//detiene al enemigo...
			destinoPowerUp = Vector2.zero;
		}

		// Flips the corner offset when a wall trigger is hit while holding the puck, so the enemy
		// shuttles back and forth.
		if (other.tag == "LimitTriggerX" && discoPegado)
			desfaseX *= -1;

		if (other.tag == "LimitTriggerY" && discoPegado)
			desfaseY *= -1;
	}

	/// <summary>
	/// Retorna la velocidad
	/// </summary>
	public float GetMaximaVelocidad()
	{
		return this.maximaVelocidad;
	}

	/// <summary>
	/// Establece la velocidad
	/// </summary>
	public void SetMaximaVelocidad(float valor)
	{
		this.maximaVelocidad = valor;
	}

	/// <summary>
	/// Retornar la antigua velocidad
	/// </summary>
	public float GetAntiguaVelocidad()
	{
		return this.antiguaVelocidad;
	}

	/// <summary>
	/// Establece la antigua velocidad
	/// </summary>
	public void SetAntiguaVelocidad(float valor)
	{
		this.antiguaVelocidad = valor;
	}

	/// <summary>
	/// Establece un valor para el limite superior del enemigo 
	/// </summary>
	public void SetLimitesSuperior(float valor)
    {
        this.enemigoLimites.Arriba = valor;
    }

    /// <summary>
    /// Establece un valor para el limite inferior del enemigo
    /// </summary>
    public void SetLimitesInferior(float valor)
    {
        this.enemigoLimites.Abajo = valor;
    }

    /// <summary>
    /// Establece un valor para el antiguo  limite superior del enemigo 
    /// </summary>
    public void SetAntiguoLimitesSuperior(float valor)
    {
        this.antiguoLimiteSuperior = valor;
    }

    /// <summary>
    /// Establece un valor para el antiguo limite inferior del enemigo 
    /// </summary>
    public void SetAntiguoLimitesInferior(float valor)
    {
        this.antiguoLimiteInferior = valor;
    }

    /// <summary>
    /// Retorna el antiguo limite superior del enemigo
    /// </summary>
    public float GetAntiguoLimitesSuperior()
    {
        return this.antiguoLimiteSuperior;
    }

    /// <summary>
    /// Retorna el antiguo limite inferior del enemigo
    /// </summary>
    public float GetAntiguoLimitesInferior()
    {
        return this.antiguoLimiteInferior;
    }

    /// <summary>
    /// establece un valor para el limite izquierdo del enemigo
    /// </summary>
    public void SetLimitesIzquierdo(float valor)
    {
        this.enemigoLimites.Izquierda = valor;
    }

    /// <summary>
    /// establece un valor para el limite derecho del enemigo
    /// </summary>
    public void SetLimitesDerecho(float valor)
    {
        this.enemigoLimites.Derecha = valor;
    }

    /// <summary>
    /// Establece un valor para el antiguo limite izquierdo del enemigo
    /// </summary>
    public void SetAntiguoLimitesIzquierdo(float valor)
    {
        this.antiguoLimiteIzquierdo = valor;
    }

    /// <summary>
    /// Establece un valor para el antiguo limite derecho del enemigo
    /// </summary>
    public void SetAntiguoLimitesDerecho(float valor)
    {
        this.antiguoLimiteDerecho = valor;
    }

    /// <summary>
    /// Retorna el antiguo limite izquierdo del enemigo
    /// </summary>
    public float GetAntiguoLimitesIzquierdo()
    {
        return this.antiguoLimiteIzquierdo;
    }

    /// <summary>
    /// Retorna el antiguo limite derecho del enemigo
    /// </summary>
    public float GetAntiguoLimitesDerecho()
    {
        return this.antiguoLimiteDerecho;
    }

    /// <summary>
    /// Retorna los limites del enemigo
    /// </summary>
    public Limites GetLimites()
    {
        return this.enemigoLimites;
    }

    /// <summary>
    /// Retorna el nivel del enemigo
    /// </summary>
    public int GetNivel()
    {
        return this.nivel;
    }

    /// <summary>
    /// Establece el destino del enemigo al disco el poderUp si colisiona con algun power up,
    /// esto para evitar que el enemigo se salga del mapa
    /// </summary>
    public void SetDestinoPowerUp(Vector2 destino)
	{
		this.destinoPowerUp = destino;
	}


	#region Comandos de forceUsePowerUp

	public void LanzarPowerUp(int indice)
	{
		// Uses the shared TimeWait timer of Character. No bounds check on indice: an index outside
		// miListaPowerUp throws.
		lastCoroutine = StartCoroutine(TimeWait(miListaPowerUp[indice], indice));
	}

	/// <summary>
	/// Establece el estado del powerUp actual como un estado de que lo esta usando
	/// para que así el usuario no pueda usar varios a la vez
	/// </summary>
	public void ModoCuracion()
	{
		// At or below vidaMinima the enemy always heals when idle. Above it, the chance is one
		// roll hitting 4 out of 1 to probabilidadUsoPW-1. At exactly vidaMinima the first branch
		// wins.
		if (vidaPirates.Instance.CorazonPirates <= vidaMinima && estadoActualPowerUp is PasivoPowerUpState)
		{
			int indice = EncontrarPowerUp("Curacion");

			if (indice != -1)
				CambiarEstadoPowerUp(new CuracionPowerUpState(), indice);

		}
		else if (vidaPirates.Instance.CorazonPirates >= vidaMinima && vidaPirates.Instance.CorazonPirates != 690 && estadoActualPowerUp is PasivoPowerUpState)
		{
			int indice = EncontrarPowerUp("Curacion");
			// Int Random.Range excludes the max. For level 5 that is 1 of 249 values per physics
			// step.
			int probabilidad = UnityEngine.Random.Range(1, probabilidadUsoPW);

			if (indice != -1 && probabilidad == 4)
				CambiarEstadoPowerUp(new CuracionPowerUpState(), indice);
		}
	}


	/// <summary>
	/// Estado del powerUp para usar defensa y contraAtaque contra el jugador, si este esta usando
	/// un powerUp de ataque  o si esta usando un special
	/// 
	/// tambien se contempla la posibilidad de usar, cuando el enemigo se siente
	/// amenazado, y nos tiene casi ganados
	/// </summary>
	public void ModoDefensaYContraAtaque()
	{
		if (estadoActualPowerUp is PasivoPowerUpState && !Jugador.Instance.usingPowerUp && vidaPirates.Instance.CorazonPirates <= vidaMinima)
		{
			// Defence only triggers while the puck is moving faster than 1 unit/s.
			if (discoCuerpoRigido.velocity.magnitude > 1)
			{
				int indice = EncontrarPowerUp("Defensa");
				if (indice != -1)
					CambiarEstadoPowerUp(new DefensaPowerUpState(), indice);
			}
		}
		else if (Jugador.Instance.tipoPowerUpUsando.ToString().Equals("Ataque") && Jugador.Instance.usingPowerUp && estadoActualPowerUp is PasivoPowerUpState && vidaPirates.Instance.CorazonPirates <= vidaMinima)
		{
			if (discoCuerpoRigido.velocity.magnitude > 1)
			{
				int indiceD = EncontrarPowerUp("Defensa");
				int indiceA = EncontrarPowerUp("Ataque");
				int indiceE = EncontrarPowerUp("Especial");
				int indiceJ = EncontrarPowerUp("JefeNivel");

				// Priority order is JefeNivel, then Especial, then Defensa, then Ataque. Only the
				// first one held is tried, even if its roll fails.
				if (indiceJ != -1)
					CambiarEstadoPowerUp(new ContraAtaquePowerUpState(), indiceJ);
				else if (indiceE != -1)
					CambiarEstadoPowerUp(new ContraAtaquePowerUpState(), indiceE);
				else if (indiceD != -1)
					CambiarEstadoPowerUp(new DefensaPowerUpState(), indiceD);
				else if (indiceA != -1)
					CambiarEstadoPowerUp(new ContraAtaquePowerUpState(), indiceA);
			}
		}
		else if (Jugador.Instance.tipoPowerUpUsando.ToString().Equals("Ataque") && Jugador.Instance.usingPowerUp && estadoActualPowerUp is PasivoPowerUpState && vidaPirates.Instance.CorazonPirates >= vidaMinima)
		{
			if (discoCuerpoRigido.velocity.magnitude > 1)
			{
				int indiceD = EncontrarPowerUp("Defensa");
				int indiceA = EncontrarPowerUp("Ataque");
				int indiceE = EncontrarPowerUp("Especial");
				int indiceJ = EncontrarPowerUp("JefeNivel");
				int probabilidad = UnityEngine.Random.Range(1, probabilidadUsoPW);

				if (indiceJ != -1)
				{
					if (probabilidad == 55)
						CambiarEstadoPowerUp(new ContraAtaquePowerUpState(), indiceJ);

				}
				else if (indiceE != -1)
				{
					if (probabilidad == 25)
						CambiarEstadoPowerUp(new ContraAtaquePowerUpState(), indiceE);
				}
				else if (indiceD != -1)
				{
					if (probabilidad == 3)
						CambiarEstadoPowerUp(new DefensaPowerUpState(), indiceD);
				}
				else if (indiceA != -1)
				{
					if (probabilidad == 11)
						CambiarEstadoPowerUp(new ContraAtaquePowerUpState(), indiceA);
				}
			}
		}
	}

	/// <summary>
	/// Estado del powerUp para usar ataque contra el jugador, si este esta usando
	/// un powerUp de defensa  o si no esta usando ninguno
	/// 
	/// Tambien se contempla la posibilidad de usar, cuando el enemigo se siente
	/// amenazado, y nos tiene casi ganados
	/// </summary>
	public void ModoAtaque()
	{
		// && binds tighter than ||, so this reads as (player defending) or (player not using a
		// power-up).
		if (Jugador.Instance.tipoPowerUpUsando.ToString().Equals("Defensa") && Jugador.Instance.usingPowerUp || !Jugador.Instance.usingPowerUp)
		{
			if (estadoActualPowerUp is PasivoPowerUpState && vidaPirates.Instance.CorazonPirates <= vidaMinima)
			{
				if (discoCuerpoRigido.velocity.magnitude > 1)
				{
					int indiceA = EncontrarPowerUp("Ataque");
					int indiceE = EncontrarPowerUp("Especial");
					int indiceJ = EncontrarPowerUp("JefeNivel");

					// Especial is only chosen while the player is using a power-up. Otherwise it
					// falls through to JefeNivel, then Ataque.
					if (indiceE != -1 && Jugador.Instance.usingPowerUp)
						CambiarEstadoPowerUp(new AtaquePowerUpState(), indiceE);
					else if (indiceJ != -1)
						CambiarEstadoPowerUp(new AtaquePowerUpState(), indiceJ);
					else if (indiceA != -1)
						CambiarEstadoPowerUp(new AtaquePowerUpState(), indiceA);

					// Returns once the puck is fast and health is low, even if no power-up was
					// found. This stops the probabilistic block from also running when health
					// equals vidaMinima.
					return;
				}
			}
		}

		if (Jugador.Instance.tipoPowerUpUsando.ToString().Equals("Defensa") && Jugador.Instance.usingPowerUp || !Jugador.Instance.usingPowerUp)
		{
			if (estadoActualPowerUp is PasivoPowerUpState && vidaPirates.Instance.CorazonPirates >= vidaMinima)
			{
				if (discoCuerpoRigido.velocity.magnitude > 1)
				{
					int indiceA = EncontrarPowerUp("Ataque");
					int indiceE = EncontrarPowerUp("Especial");
					int indiceJ = EncontrarPowerUp("JefeNivel");
					int probabilidad = UnityEngine.Random.Range(1, probabilidadUsoPW);

					if (indiceE != -1 && Jugador.Instance.usingPowerUp)
					{
						if (probabilidad == 25)
							CambiarEstadoPowerUp(new AtaquePowerUpState(), indiceE);
					}
					else if (indiceJ != -1)
					{
						if (probabilidad == 55)
							CambiarEstadoPowerUp(new AtaquePowerUpState(), indiceJ);
					}
					else if (indiceA != -1)
					{
						if (probabilidad == 8)
							CambiarEstadoPowerUp(new AtaquePowerUpState(), indiceA);
					}
				}
			}
		}
	}
	#endregion


	/// <summary>
	/// Establece el estado al poder en cuestión a su destino original
	/// </summary>
	public void SetDestinoPowerUpZero()
	{
		destinoPowerUp = Vector2.zero;
	}

	public Rigidbody2D GetDiscoRB()
	{
		return discoCuerpoRigido;
	}

	private void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag == "Disco" && !usingPowerUp)
		{
			GetComponent<Animator>().ResetTrigger("exitHitPad");
			GetComponent<Animator>().SetTrigger("hitPad");
		}
	}

	private void OnCollisionExit2D(Collision2D other)
	{
		if (other.gameObject.tag == "Disco" && !usingPowerUp)
		{
			GetComponent<Animator>().ResetTrigger("hitPad");
			GetComponent<Animator>().SetTrigger("exitHitPad");
		}
	}

	private Vector2 OnDiscoClone()
    {
        GameObject[] discosClones = GameObject.FindGameObjectsWithTag("DiscoClone");
        // Holds one extra slot for the main puck, so the array is never empty even with no clones.
        Vector2[] posiciones = new Vector2[discosClones.Length + 1];

        for (int i = 0; i < discosClones.Length; i++)
        {
            posiciones[i] = discosClones[i].transform.position;
        }

        posiciones[posiciones.Length - 1] = discoCuerpoRigido.transform.position;

        return HallarElMenor(posiciones, porteriaEnemiga);
    }

    private Vector2 HallarElMenor(Vector2[] vectores, Vector2 porteriaEnemiga)
    {
        // Returns the position nearest porteriaEnemiga. On a tie the earlier entry is kept, so
        // clones win over the main puck.
        Vector2 resultado = vectores[0];

        for (int i = 1; i < vectores.Length; i++)
        {
            if (Vector2.Distance(resultado,porteriaEnemiga) > Vector2.Distance(vectores[i], porteriaEnemiga))
            {
                resultado = vectores[i];
            }
        }

        return resultado;
    }
}
