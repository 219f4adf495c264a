using UnityEngine;

public class SoundBoom1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Plays the first AudioSource on this object once at start.
        GetComponents<AudioSource>()[0].Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
