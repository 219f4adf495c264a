using UnityEngine;

/// <summary>
/// Player health, starting at 690 to match the life bar width; each puck entry into "Porteria-2"
/// removes 100 unless inmune.
/// </summary>
public class vida : MonoBehaviour
{
    // Singleton
    private static vida instance;

    public static vida Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<vida>();
            }
            return instance;
        }
    }

    [HideInInspector] public bool inmune = false;
    public float Corazon = 690f;
    
    public bool hit ;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag== "Porteria-2" && !inmune)//colision del disco
        {
            HitVidaLian(100f);
        }
    }
    /// <summary>
    /// The hit or lose animation is chosen before subtracting: a hit that leaves 0 or less plays
    /// Lose. Health is clamped at 0, and once it is 0 further hits are ignored.
    /// </summary>
    public void HitVidaLian(float decremento)
    {
        if (Corazon > 0)
        {
            if (vida.Instance.Corazon - decremento > 0)
            {
                 animLian.Instance.LianAnim.SetTrigger("hitTrigger");
            }
            else
            {
                animLian.Instance.Lose();
            }

            temblarCamara.Instance.HitCamera();
            Corazon -= decremento; //decremento de la vida
            // The bar gets the value before the clamp, which can be negative; HealthBar2 clamps
            // its width to 0 itself.
            HealthBar2.Instance.Health = Corazon; //la barrita de vida
            if (Corazon <= 0)
            {
                Corazon = 0; //si la vida llega a cero
            }
            hit= true;
        }
    }

    /// <summary>
    /// Leaving the goal ends the shake and clears hit, which turns off the vine animations.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Porteria-2")
        {
            temblarCamara.Instance.HitCameraFalse();
            hit = false; 
        }
    }

    
}
