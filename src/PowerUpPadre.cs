/*
 * Base behaviour shared by the power-ups. It enables a dropped power-up after a short delay, flies
 * collected ones into HUD slots, places an inert copy in a slot, and shows or removes the orbiting
 * HUD effect for a slot. Each slot helper maps index 0, 1 or 2 to a scene object whose name ends
 * in 1, 2 or 3 and finds it by name. The shown subclasses call Start and Update through base, and
 * call the Fx helpers from their PowerUpAction and PowerUpExit.
 */
using System.Collections;
using UnityEngine;

public abstract class PowerUpPadre : MonoBehaviour
{
    [SerializeField] protected int identificador;
    [SerializeField] protected float impactoVida;
    [SerializeField] protected float duracion;
    [SerializeField] protected string nombre;
    /// <summary>
    /// Effect prefab placed in an orbit circle by the PWActive methods. The PWDelete methods look
    /// it up as PWSelectedFX(Clone), so the prefab must be named PWSelectedFX.
    /// </summary>
    [SerializeField] private GameObject HUDFx;
    [SerializeField] protected int nivel;

    [SerializeField] protected TipoPowerUp tipoPowerUp;

    public virtual void Start()
    {
        // The limit arrays are read at indices 2 and 3 as the lower and upper y bounds of each
        // side's zone. Only unparented objects qualify, so copies that ColocarItemVisual parents
        // into HUD slots skip both branches and keep their collider disabled. The enemy zone is
        // checked first where the two overlap.
        if (gameObject.transform.position.y >= PowerUpsManager.Instance.GetLimitesEnemigo()[2] && gameObject.transform.position.y <= PowerUpsManager.Instance.GetLimitesEnemigo()[3]
            && transform.parent == null)
        {
            // Invoke finds the method by name after 0.4 s of scaled time, so this string must be
            // kept in step with the method name.
            Invoke("IniciarPWEnemigo", 0.4f);
            return;
        }
        else if (gameObject.transform.position.y >= PowerUpsManager.Instance.GetLimitesJugador()[2] && gameObject.transform.position.y <= PowerUpsManager.Instance.GetLimitesJugador()[3]
            && transform.parent == null)
        {
            Invoke("IniciarPWJugador", 0.4f);
            return;
        }
    }

    public virtual void Update()
    {
        
    }

    public float GetDuracion()
    {
        return duracion;
    }

    public int GetNivel()
    {
        return nivel;
    }

    public int GetIdentificador()
    {
        return identificador;
    }

    public TipoPowerUp GetTipoPowerUp()
    {
        return tipoPowerUp;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
    }

    //---------------INTERPOLACIÓN DE COLA--------------

    public IEnumerator TrayectoEfectoJugador(int indice)
    {
        // The index must be 0, 1 or 2; any other value leaves the target null, and the loop's
        // first check throws.
        GameObject posicionFinalCola = null;

        if (indice == 0)
        {
            posicionFinalCola = GameObject.Find("JugadorItemPowerUp1");
        } 
        else if(indice == 1)
        {
            posicionFinalCola = GameObject.Find("JugadorItemPowerUp2");
        }
        else if(indice == 2)
        {
            posicionFinalCola = GameObject.Find("JugadorItemPowerUp3");
        }

        // Moves left toward the slot at 60 units per second of scaled time, for example about 1
        // unit per step at 60 fps (60 × 0.0167). MoveTowards never overshoots, and the loop stops
        // once x is at or left of the slot.
        while (GetComponent<Rigidbody2D>().position.x > posicionFinalCola.transform.position.x)
        {
            GetComponent<Rigidbody2D>().MovePosition(Vector2.MoveTowards(GetComponent<Rigidbody2D>().position, posicionFinalCola.transform.position, 60 * Time.deltaTime));
            yield return new WaitForSeconds(0.01f);
        }
        
    }

    public IEnumerator TrayectoEfectoEnemigo(int indice)
    {
        GameObject posicionFinalCola = null;

        if (indice == 0)
        {
            posicionFinalCola = GameObject.Find("EnemigoItemPowerUp1");
        }
        else if (indice == 1)
        {
            posicionFinalCola = GameObject.Find("EnemigoItemPowerUp2");
        }
        else if(indice == 2)
        {
            posicionFinalCola = GameObject.Find("EnemigoItemPowerUp3");
        }

        // Mirror of the player version: it moves right and stops once x is at or right of the
        // slot.
        while (GetComponent<Rigidbody2D>().position.x < posicionFinalCola.transform.position.x)
        {
            GetComponent<Rigidbody2D>().MovePosition(Vector2.MoveTowards(GetComponent<Rigidbody2D>().position, posicionFinalCola.transform.position, 60 * Time.deltaTime));
            yield return new WaitForSeconds(0.01f);
        }
        
    }

    //---------------COLOCAR VISUALES--------------

    public void ColocarItemVisual(int indice, string item)
    {

        // Offsets, scale and z rotation default to zero; a name not matched below keeps those
        // values, so its copy gets a zero scale.
        float cambioPosicionX = 0;
        float cambioPosicionY = 0;

        Vector2 cambioTamaño = Vector2.zero;
        Vector3 cambioRotacion = Vector3.zero;

        // Matched on the instance name, which carries the (Clone) suffix because this object is
        // itself an instantiated prefab.
        if(gameObject.name == "Vida(Clone)")
        {
            cambioPosicionY = 0.16f;
            cambioPosicionX = -0.1f;
            cambioTamaño = new Vector2(0.24f, 0.24f);
            cambioRotacion = new Vector3(0, 0, 9.061001f);
        } 
        else if(gameObject.name == "Crecer(Clone)")
        {
            cambioPosicionY = 0.2f;
            cambioPosicionX = -0.14f;
            cambioTamaño = new Vector2(0.24f, 0.24f);
            cambioRotacion = new Vector3(0, 0, -9.061001f);
        }
        else if(gameObject.name == "Lentitud(Clone)")
        {            
            cambioPosicionY = 0.25f;
            cambioPosicionX = -0.03f;
            cambioTamaño = new Vector2(0.23f, 0.23f);
            cambioRotacion = new Vector3(0, 0, -108.077f);
        }
        else if(gameObject.name == "Tumba(Clone)")
        {            
            cambioPosicionY = 0.155f;
            cambioPosicionX = -0.09f;
            cambioTamaño = new Vector2(0.2f, 0.2f);
            cambioRotacion = new Vector3(0, 0, -40);
        }
        else if(gameObject.name == "Moco(Clone)")
        {            
            cambioPosicionY = 0.145f;
            cambioPosicionX = -0.12f;
            cambioTamaño = new Vector2(0.23f, 0.23f);
            cambioRotacion = new Vector3(0, 0, 9.061001f);
        }
        else if(gameObject.name == "Tenaza(Clone)")
        {            
            cambioPosicionY = 0.18f;
            cambioPosicionX = -0.105f;
            cambioTamaño = new Vector2(0.22f, 0.22f);
            cambioRotacion = new Vector3(0, 0, 9.061001f);
        } 
        else if(gameObject.name == "Shield(Clone)")
        {            
            cambioPosicionY = 0.18f;
            cambioPosicionX = -0.105f;
            cambioTamaño = new Vector2(0.22f, 0.22f);
            cambioRotacion = new Vector3(0, 0, 9.061001f);
        } 
        else if(gameObject.name == "Stunear(Clone)")
        {            
            cambioPosicionY = 0.18f;
            cambioPosicionX = -0.105f;
            cambioTamaño = new Vector2(0.22f, 0.22f);
            cambioRotacion = new Vector3(0, 0, 9.061001f);
        } 
        else if(gameObject.name == "Coletazo(Clone)")
        {            
            cambioPosicionY = 0.18f;
            cambioPosicionX = -0.105f;
            cambioTamaño = new Vector2(0.22f, 0.22f);
            cambioRotacion = new Vector3(0, 0, 9.061001f);
        } 
        else if(gameObject.name == "DiscoClonePW(Clone)")
        {            
            cambioPosicionY = 0.18f;
            cambioPosicionX = -0.105f;
            cambioTamaño = new Vector2(0.22f, 0.22f);
            cambioRotacion = new Vector3(0, 0, 9.061001f);
        }
        else if(gameObject.name == "TintaPW(Clone)")
        {            
            cambioPosicionY = 0.18f;
            cambioPosicionX = -0.105f;
            cambioTamaño = new Vector2(0.22f, 0.22f);
            cambioRotacion = new Vector3(0, 0, 9.061001f);
        }
        else if(gameObject.name == "MordidaPW(Clone)")
        {            
            cambioPosicionY = 0.18f;
            cambioPosicionX = -0.105f;
            cambioTamaño = new Vector2(0.22f, 0.22f);
            cambioRotacion = new Vector3(0, 0, 9.061001f);
        }
        else if(gameObject.name == "OlaPW(Clone)")
        {            
            cambioPosicionY = 0.18f;
            cambioPosicionX = -0.105f;
            cambioTamaño = new Vector2(0.22f, 0.22f);
            cambioRotacion = new Vector3(0, 0, 9.061001f);
        }
        

        GameObject itemPowerUpCanvas = null;

        if (indice == 0)
        {
            // The item prefix is completed with the slot number, so index 1 looks up item + "2".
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

        // Checks for a PowerUpPadre anywhere under the slot, including the slot's own components,
        // so collecting into the same slot again does not stack copies.
        if (itemPowerUpCanvas.GetComponentsInChildren<PowerUpPadre>().Length == 0)//Si llego aquí es que NO existe el PowerUp alli, por lo tanto lo creo
        {
            // Set on this object before cloning, so the copy is made from an object that already
            // carries this value.
            GetComponent<DestroyPowerUp>().time = -1;
            PowerUpPadre clonePW = Instantiate(this, itemPowerUpCanvas.transform.position, Quaternion.identity, itemPowerUpCanvas.transform);
            // Turning the collider off here, together with Start skipping parented objects, keeps
            // the HUD copy's collider off unless other code turns it on.
            clonePW.GetComponent<Collider2D>().enabled = false;

            clonePW.transform.localRotation = Quaternion.Euler(cambioRotacion);
            clonePW.transform.localScale = cambioTamaño;

            // The copy spawns at the slot's position, so its local position starts near zero and
            // ends at the offsets; for example, Vida(Clone) sits 0.1 left of and 0.16 above the
            // slot centre in local units.
            clonePW.transform.localPosition = new Vector2(clonePW.transform.localPosition.x + cambioPosicionX, clonePW.transform.localPosition.y + cambioPosicionY);

        }

    }

    //---------------EFECTOS FX ORBITANDO--------------

    protected void PWActiveEnemigoFx(int indice)
    {
        GameObject orbitaColocarFx = null;

        if(indice == 0)
        {
            orbitaColocarFx = GameObject.Find("CircleEnemigoFx1");
        }
        else if(indice == 1)
        {
            orbitaColocarFx = GameObject.Find("CircleEnemigoFx2");
        }
        else if(indice == 2)
        {
            orbitaColocarFx = GameObject.Find("CircleEnemigoFx3");
        }

        // A local position of (0,0) puts the effect at the circle object's origin, so it follows
        // that object as it moves.
        Instantiate(HUDFx, orbitaColocarFx.transform).transform.localPosition = new Vector2(0, 0);
    }

    protected void PWActiveJugadorFx(int indice)
    {
        GameObject orbitaColocarFx = null;

        if (indice == 0)
        {
            orbitaColocarFx = GameObject.Find("CircleJugadorFx1");
        }
        else if (indice == 1)
        {
            orbitaColocarFx = GameObject.Find("CircleJugadorFx2");
        }
        else if (indice == 2)
        {
            orbitaColocarFx = GameObject.Find("CircleJugadorFx3");
        }

        Instantiate(HUDFx, orbitaColocarFx.transform).transform.localPosition = new Vector2(0, 0);
    }

    protected void PWDeleteJugadorFx(int indice)
    {
        GameObject orbitaDeleteFx = null;

        if (indice == 0)
        {
            orbitaDeleteFx = GameObject.Find("CircleJugadorFx1");
        }
        else if (indice == 1)
        {
            orbitaDeleteFx = GameObject.Find("CircleJugadorFx2");
        }
        else if (indice == 2)
        {
            orbitaDeleteFx = GameObject.Find("CircleJugadorFx3");
        }

        // Transform.Find searches direct children only, so the effect must be a direct child of
        // the circle, which is where PWActiveJugadorFx places it.
        Destroy(orbitaDeleteFx.transform.Find("PWSelectedFX(Clone)").gameObject);
    }

    protected void PWDeleteEnemigoFx(int indice)
    {
        GameObject orbitaDeleteFx = null;

        if (indice == 0)
        {
            orbitaDeleteFx = GameObject.Find("CircleEnemigoFx1");
        }
        else if (indice == 1)
        {
            orbitaDeleteFx = GameObject.Find("CircleEnemigoFx2");
        }
        else if (indice == 2)
        {
            orbitaDeleteFx = GameObject.Find("CircleEnemigoFx3");
        }

        // If several effects were placed in one circle, only the first child with this name is
        // removed.
        Destroy(orbitaDeleteFx.transform.Find("PWSelectedFX(Clone)").gameObject);
    }

    //---------------OTROS METODOS--------------

    private void IniciarPWEnemigo()
    {
        // Runs 0.4 s after Start. FindObjectOfType returns an active Enemigo, and the enemy is
        // sent toward this power-up only while its list has room.
        Enemigo enemigo = FindObjectOfType<Enemigo>();

        // Enabled before the list check, so the power-up can be collected even when the enemy does
        // not head for it.
        GetComponent<Collider2D>().enabled = true;

        if (!enemigo.IsListaPowerUpsFull())
        {
            enemigo.SetDestinoPowerUp(transform.position);
        }       
    }

    private void IniciarPWJugador()
    {
        // The player side only needs the collider turned on; no movement is requested.
        GetComponent<Collider2D>().enabled = true;
    }
}
