using UnityEngine;

public class SoundHealing : MonoBehaviour
{
    public AudioSource HealinClip;
    
    // Start is called before the first frame update
    void Start()
    {
        // Plays the first AudioSource on the assigned source's GameObject, once at start.
        HealinClip.GetComponent<AudioSource>().Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
