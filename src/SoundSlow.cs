using UnityEngine;

public class SoundSlow : MonoBehaviour
{
    public AudioSource HealinClip;
    
    // Start is called before the first frame update
    void Start()
    {
        // Plays the first AudioSource on the assigned object half a second after start.
        HealinClip.GetComponent<AudioSource>().PlayDelayed(0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
