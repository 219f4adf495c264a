using UnityEngine;

public class AlmiquiOut : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Destroying a tagged copy clears revivir, so AlmiquiIn schedules the next spawn.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "almiqui")
        {
            AlmiquiIn.Instance.revivir = false;
            Destroy(other.gameObject);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if(other.gameObject.tag == "almiqui")
        {
            
        }
    }
}
