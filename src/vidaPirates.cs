/*
 * Holds the CorazonPirates heart total, 690 at start. A Porteria-1 trigger entry, unless inmune is
 * set, subtracts Damage(), pushes the total to HealthBarPirates and sets hitPirates. The matching
 * exit clears hitPirates and calls HitCameraFalse.
 */
using UnityEngine;
using UnityEngine.UI;

public class vidaPirates : MonoBehaviour
{
    //**************************************ATRIBUTOS********************************************
    [HideInInspector] public bool inmune = false;
    public float CorazonPirates = 690;
    private static vidaPirates instance;

    //**************Prueba Enemy Damage segun el nivel*******************
    private int nivelEnemigo;
    //*******************************************************
    //**************Prueba hit Pirates*******************
    public bool hitPirates= false;
    //**************************************MÉTODOS********************************************
    public static vidaPirates Instance
    { get {
            if (instance == null)
            {
                instance = FindObjectOfType<vidaPirates>();
            }
            return instance;
        }
    }

    void Start()
    {
        // Until Start runs, nivelEnemigo is 0, so Damage() returns 0 before then. An object named
        // Enemigo with an Enemigo component must exist.
        nivelEnemigo = GameObject.Find("Enemigo").GetComponent<Enemigo>().GetNivel();
    }

    void Update() {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag.Equals("Porteria-1") && !inmune)
        {
            HitVidaPirates();
        }          
    } 

    public void HitVidaPirates()
    {
        if (CorazonPirates > 0) {
            // Runs before the subtraction, so anything it reads from CorazonPirates still sees the
            // pre-hit total.
            RoundManager.Instance.HitAnimEnemy();
            temblarCamara.Instance.HitCamera();
            CorazonPirates -= Damage();
            HealthBarPirates.Instance.HealthPirates = CorazonPirates;
            if (CorazonPirates <= 0)
            {
                // Example at level 1: 690 minus 90 per hit gives 60 after seven hits, and the
                // eighth hit reaches -30, which is clamped to 0.
                CorazonPirates = 0;
            }
            hitPirates = true;
        }          
    } 

     private void OnTriggerExit2D(Collider2D other) //**hit pirates ***
    {
        if(other.gameObject.tag.Equals("Porteria-1"))
        {
            temblarCamara.Instance.HitCameraFalse();
            hitPirates = false;
        }   
    }

    public float Damage()  //**Función para calcular el daño
    {
        if(nivelEnemigo == 1)
            return 90;
        if (nivelEnemigo == 2)
            return 90;
        if (nivelEnemigo == 3)
            return 80;
        if (nivelEnemigo == 4)
            return 70;
        if (nivelEnemigo == 5)
            return 60;
        // Levels 1 to 5 map to 90, 90, 80, 70 and 60. Any other level gives 0, leaving the total
        // unchanged.
        return 0;
    }
}
