/*
 * Fires Animator triggers on CefaliaAnim for hit, lose, stand-up, win and pw, with a lazily cached
 * Instance. HitEnemy decides between hit and lose from the health in vidaPirates.
 */
using UnityEngine;

public class animCefalia : MonoBehaviour
{
    //********************************** ATRIBUTOS********************************************
    public Animator CefaliaAnim;
    private static animCefalia instance;
    //********************************** METODOS ********************************************
    public static animCefalia Instance
    {
    get
    {
        // Searches only while the cache is null, which for a Unity object includes after it is
        // destroyed. Returns null if no active animCefalia exists.
        if(instance == null) {
            instance= FindObjectOfType<animCefalia>();
            }
            return instance;
        }
    }

    //****************Inicializacion******************
    vidaPirates catchHitPirates;
    //**************************** MAIN ***************************************
    void Start(){
        catchHitPirates = GameObject.FindGameObjectWithTag("Disco").GetComponent<vidaPirates>();
    }

    void Update(){}
    //**************************** EXTRA ***************************************
    public void HitEnemy()
    {
        // Looks ahead to the total after this hit. 270 with damage 80 leaves 190, so hitTrigger;
        // 80 with damage 80 leaves 0, so loseTrigger.
        if (vidaPirates.Instance.CorazonPirates - vidaPirates.Instance.Damage() > 0)
            CefaliaAnim.SetTrigger("hitTrigger");
        else LoseEnemy();
    }
    public void LoseEnemy()
    {
        CefaliaAnim.SetTrigger("loseTrigger");
    }

    public void StandUpEnemy()
    {
        CefaliaAnim.SetTrigger("standUpTrigger");
    }

    public void WinEnemy()
    {
        CefaliaAnim.SetTrigger("winTrigger");
    }
    public void LanzarPW(){
        CefaliaAnim.SetTrigger("pwTrigger");
    }
}
