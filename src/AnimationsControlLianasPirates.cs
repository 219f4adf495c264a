using UnityEngine;

/// <summary>
/// Mirrors the enemy's hitPirates into the "Pir" animator int every frame to show the enemy-side
/// vines.
/// </summary>
public class AnimationsControlLianasPirates : MonoBehaviour
{
    public vidaPirates lianaHitPirates;
    public bool mostrarPirates;
    public Animator animLianasplayer;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        mostrarPirates = lianaHitPirates.hitPirates;
        if(mostrarPirates)
        {
            animLianasplayer.SetInteger("Pir",1);
        }
        else
        {
            animLianasplayer.SetInteger("Pir",0);
        }
        
    }
}
