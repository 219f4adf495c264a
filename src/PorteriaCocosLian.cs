using UnityEngine;

/// <summary>
/// When the puck enters this goal, the first four CocosScript children get pushed.
/// </summary>
public class PorteriaCocosLian : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Disco")
        {
            for(int i = 0; i < 4; i++)
            {
                // Requires at least four CocosScript children, or indexing throws.
                this.GetComponentsInChildren<CocosScript>()[i].SendMessage("EjercerFuerza");
            }
        }
    }
}
