/*
 * Tracks whether an object tagged Disco is inside this trigger and exposes that as EnableHit,
 * reached through a static instance looked up on demand.
 */
using UnityEngine;

public class HitEvenGreen : MonoBehaviour
{
    private static HitEvenGreen instance;
    public bool EnableHit;

    public static HitEvenGreen Instance
    {
        get
        {
            // Looks up the scene object on first access and caches it; the result is null if none
            // exists.
            if (instance == null)
            {
                instance = FindObjectOfType<HitEvenGreen>();
            }

            return instance;
        }
    }

    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Disco")
        {
            EnableHit = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Disco")
        {
            EnableHit = false;
        }
    }
}
