/*
 * Draws a horizontal life bar whose width eases toward Health by up to 10 units per frame, clamped
 * to 0..690, and tints it magenta at or below 230 and green above. Health starts at 690 in Start;
 * vida and RoundManager write it through the lazily found Instance.
 */
using UnityEngine;

public class HealthBar2 : MonoBehaviour
{
    // Singleton
    private static HealthBar2 instance;

    public static HealthBar2 Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<HealthBar2>();
            }
            return instance;
        }
    }

    public float Health { get; set; }
    public CanvasRenderer C;
    public RectTransform lifeBar1;
    // Start is called before the first frame update
    void Start()
    {
        Health = 690f;
        lifeBar1 =  GetComponent<RectTransform>();
        C.GetComponent<CanvasRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // With width 690 and Health 590, the next frame gives 680, so the bar reaches 590 after 10
        // frames.
        float currentHealth = Mathf.MoveTowards(lifeBar1.rect.width, Health, 10f);
        lifeBar1.sizeDelta = new Vector2(Mathf.Clamp(currentHealth, 0, 690), 124);




        //BARRA DE VIDA COLORES
        if (Health <= 230f)
        {
            // At exactly 230 this first branch wins, so the bar turns magenta there.
            C.SetColor(Color.magenta);
        }
        else if (Health >= 230f)
        {
            C.SetColor(Color.green);
        }

    }
}
