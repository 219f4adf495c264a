/*
 * Fires triggers on LianAnim for losing, standing up, winning and throwing a power-up, with a
 * lazily cached Instance for other scripts. Unlike the enemy classes, it has no hit method and no
 * health check.
 */
using UnityEngine;

public class animLian : MonoBehaviour
{
    //********************************** ATRIBUTOS********************************************
    public Animator LianAnim;
    private static animLian instance;

    //********************************** METODOS ********************************************
    public static animLian Instance
   { get
        { 
        // Returns null when no active animLian is present.
        if(instance == null) {
            instance= FindObjectOfType<animLian>();
        }
        return instance;
        }
    }
    //**************************** MAIN ***************************************
    void Start()
    {
    }

    void Update()
    {
    }

    //**************************** EXTRA ***************************************
    public void Lose()
    {
        // A trigger stays set until a transition consumes it, so a repeated call before then has
        // no extra effect.
        LianAnim.SetTrigger("loseTrigger");
    }

    public void StandUp()
    {
        LianAnim.SetTrigger("standUpTrigger");
    }

    public void Win()
    {
        LianAnim.SetTrigger("winTrigger");
    }
    public void LanzarPW(){
        LianAnim.SetTrigger("pwTrigger");
    }
}
