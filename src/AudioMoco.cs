using UnityEngine;

public class AudioMoco : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Needs at least two AudioSources; the second starts one second after start.
        GetComponents<AudioSource>()[1].PlayDelayed(1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
