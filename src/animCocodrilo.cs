/*
 * Exposes CocodriloAnim's triggers (hit, lose, stand-up, win and pw) through public methods and a
 * lazily cached Instance. HitEnemy uses the vidaPirates health and damage to choose the hit or
 * lose trigger.
 */
using UnityEngine;

public class animCocodrilo : MonoBehaviour
{
    //********************************** ATRIBUTOS********************************************
    public Animator CocodriloAnim;
    private static animCocodrilo instance;

    //********************************** METODOS ********************************************
    public static animCocodrilo Instance
    {get
        {
            // Only the first access, or one after the cached object is destroyed, pays for the
            // scene-wide FindObjectOfType search.
            if(instance == null) {
                instance= FindObjectOfType<animCocodrilo>();
            }
            return instance;
        }
    }
    //****************Inicializacion******************
    vidaPirates catchHitPirates;

    // **************************************** MAIN ******************************************
    void Start()
    {
        catchHitPirates = GameObject.FindGameObjectWithTag("Disco").GetComponent<vidaPirates>();
    }

    void Update(){}

    //************************************ EXTRA ***********************************************    
    public void HitEnemy()
    {
        // The check is a strict > 0. At damage 60, 61 left plays hitTrigger, while 60 left goes to
        // LoseEnemy.
        if (vidaPirates.Instance.CorazonPirates - vidaPirates.Instance.Damage() > 0)
            CocodriloAnim.SetTrigger("hitTrigger");
        else LoseEnemy();
    }
    public void LoseEnemy()
    {
        // A trigger stays set until an Animator transition consumes it.
        CocodriloAnim.SetTrigger("loseTrigger");
    }

    public void StandUpEnemy()
    {
        CocodriloAnim.SetTrigger("standUpTrigger");
    }

    public void WinEnemy()
    {
        CocodriloAnim.SetTrigger("winTrigger");
    }
    public void LanzarPW(){
        CocodriloAnim.SetTrigger("pwTrigger");
    }
}
