using UnityEngine;

/// <summary>
/// Mirrors vida.hit into the "temb" animator int each frame, holding the shake for as long as the
/// goal is hit.
/// </summary>
public class AnimationsControlTemblor : MonoBehaviour
{
    public vida lianaHit;
    public bool mostrar;
    public Animator animTemblor;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        mostrar = lianaHit.hit;
        if(mostrar)
        {
            animTemblor.SetInteger("temb",1);
        }
        else
        {
            animTemblor.SetInteger("temb",0);
        }
        
    }
}
