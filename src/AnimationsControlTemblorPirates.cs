using UnityEngine;

/// <summary>
/// Mirrors the enemy's hitPirates into the "temb2" animator int every frame to drive the enemy-side
/// shake.
/// </summary>
public class AnimationsControlTemblorPirates : MonoBehaviour
{
    public vidaPirates lianaHitPirates;
    public bool mostrarPirates;
    public Animator animTemblorPirates;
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
            animTemblorPirates.SetInteger("temb2",1);
        }
        else
        {
            animTemblorPirates.SetInteger("temb2",0);
        }
        
    }
}
