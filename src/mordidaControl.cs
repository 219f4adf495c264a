using UnityEngine;

public class mordidaControl : MonoBehaviour
{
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
        // Matches the collider by object name, so renaming Jugador stops the damage.
        if(other.name == "Jugador")
        {

            // Each time Jugador enters the trigger, it passes 80 to vida.HitVidaLian.
            vida.Instance.HitVidaLian(80);
        }

    }
}
