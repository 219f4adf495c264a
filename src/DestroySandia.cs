using UnityEngine;

public class DestroySandia : MonoBehaviour
{
    public float time;

    // Start is called before the first frame update
    void Start()
    {
        // Lifetime in seconds comes from the inspector; zero destroys it on the next frame.
        Invoke("RemoveSandia", time);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void RemoveSandia()
    {
        Destroy(this.gameObject);
    }
}
