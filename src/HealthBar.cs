using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static Health drives a vertical bar up to 175 high; the height moves 0.5 per frame, not per
/// second.
/// </summary>
public class HealthBar : MonoBehaviour
{
    public static float Health { get; set; }
    public RectTransform rectTransform;
    // Start is called before the first frame update
    void Start()
    {
        Health = 175f;
        rectTransform = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        float currentHealth = Mathf.MoveTowards(rectTransform.rect.height, Health, 0.5f);
        rectTransform.sizeDelta = new Vector2(175,Mathf.Clamp(currentHealth,0,175));
    }
}
