using UnityEngine;

/// <summary>
/// Mirrors vida.hit into the "ML" animator int each frame, so the vines show for as long as the
/// puck stays in the goal.
/// </summary>
public class AnimationsControlLianas : MonoBehaviour
{
    public vida lianaHit;
    public bool mostrar;
    public Animator animLianasplayer;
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
            animLianasplayer.SetInteger("ML",1);
        }
        else
        {
            animLianasplayer.SetInteger("ML",0);
        }
        
    }
}
