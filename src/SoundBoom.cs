using UnityEngine;

public class SoundBoom : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Needs at least two AudioSources on this object; both start together.
        GetComponents<AudioSource>()[0].Play();
        GetComponents<AudioSource>()[1].Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
