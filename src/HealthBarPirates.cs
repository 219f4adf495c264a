/*
 * Mirrors HealthBar2 for the pirate side: the bar width moves toward HealthPirates by up to 10
 * units per frame and is clamped to 0..690. The colour switches to magenta at or below 230 and
 * green above. RoundManager.ChargeLife resets HealthPirates to 690 through the lazily found
 * Instance.
 */
using UnityEngine;

public class HealthBarPirates : MonoBehaviour
{

    // Singleton
    private static HealthBarPirates instance;

    public static HealthBarPirates Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<HealthBarPirates>();
            }
            return instance;
        }
    }

    public float HealthPirates{ get; set; }
   
    public CanvasRenderer CPirates;
    public RectTransform lifeBarPirates;
    // Start is called before the first frame update
    void Start()
    {
        HealthPirates = 690f;
        lifeBarPirates =  GetComponent<RectTransform>();
        CPirates.GetComponent<CanvasRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // With width 690 and HealthPirates 590, the next frame gives 680, so the bar reaches 590
        // after 10 frames.
        float currentHealthPirates = Mathf.MoveTowards(lifeBarPirates.rect.width, HealthPirates, 10f);
        lifeBarPirates.sizeDelta = new Vector2(Mathf.Clamp(currentHealthPirates, 0, 690), 124);




        //BARRA DE VIDA COLORES
        if (HealthPirates <= 230f)
        {
            // At exactly 230 this first branch wins, so the bar turns magenta there.
            CPirates.SetColor(Color.magenta);
        }
        else if (HealthPirates >= 230f)
        {
            CPirates.SetColor(Color.green);
        }

    }
}
