/*
 * Relays events to ColoretteAnim as the triggers hitTrigger, loseTrigger, standUpTrigger,
 * winTrigger and pwTrigger. Other scripts reach it through a lazily found Instance, and HitEnemy
 * reads vidaPirates to choose hit or lose.
 */
using UnityEngine;

public class animColorette : MonoBehaviour
{
    //********************************** ATRIBUTOS********************************************
    public Animator ColoretteAnim;
    private static animColorette instance;

    //********************************** METODOS ********************************************
    public static animColorette Instance
    { get {
        // Unity's null test is also true for a destroyed cached object, so a fresh search then
        // replaces it.
        if(instance == null) {
            instance= FindObjectOfType<animColorette>();
        }
        return instance;
    }
    }
    //****************Inicializacion******************
    vidaPirates catchHitPirates;

    //**************************** MAIN ***************************************
    void Start()
    {
        catchHitPirates = GameObject.FindGameObjectWithTag("Disco").GetComponent<vidaPirates>();
    }

    void Update(){}

    //**************************** EXTRA ***************************************
    public void HitEnemy()
    {
        // Example at damage 70: 140 left gives 70 > 0, so the hit trigger fires; 50 left gives
        // -20, so LoseEnemy runs.
        if (vidaPirates.Instance.CorazonPirates - vidaPirates.Instance.Damage() > 0)
            ColoretteAnim.SetTrigger("hitTrigger");
        else LoseEnemy();
    }
    public void LoseEnemy()
    {
        ColoretteAnim.SetTrigger("loseTrigger");
    }

    public void StandUpEnemy()
    {
        ColoretteAnim.SetTrigger("standUpTrigger");
    }

    public void WinEnemy()
    {
        ColoretteAnim.SetTrigger("winTrigger");
    }
    public void LanzarPW(){
        ColoretteAnim.SetTrigger("pwTrigger");
    }
}
