/*
 * Fires triggers on AstenioAnim for hit, lose, stand-up, win and pw. HitEnemy picks hit or lose
 * from the vidaPirates health, and Instance is lazily cached for other scripts.
 */
using UnityEngine;

public class animAstenio : MonoBehaviour
{
    //********************************** ATRIBUTOS********************************************
    public Animator AstenioAnim;
    private static animAstenio instance;
    //********************************** METODOS ********************************************
    public static animAstenio Instance
    {
        // Finds the first active animAstenio on first use. A destroyed cached object compares
        // equal to null in Unity, so it searches again.
        get
        {
            if(instance == null) {
                instance= FindObjectOfType<animAstenio>();
            }
            return instance;
        }
    }
    //**************************** MAIN ***************************************
    void Start(){}

    void Update(){}
    //**************************** EXTRA ***************************************
    public void HitEnemy()
    {
        // Tests the health left after this hit. With 180 and damage 90, 90 > 0 plays hitTrigger;
        // with 90, 0 is not > 0, so loseTrigger plays.
        if(vidaPirates.Instance.CorazonPirates - vidaPirates.Instance.Damage() > 0)
            AstenioAnim.SetTrigger("hitTrigger");
        else LoseEnemy();
    }
    public void LoseEnemy()
    {
        AstenioAnim.SetTrigger("loseTrigger");
    }

    public void StandUpEnemy()
    {
        AstenioAnim.SetTrigger("standUpTrigger");
    }

    public void WinEnemy()
    {
        AstenioAnim.SetTrigger("winTrigger");
    }
    public void LanzarPW(){
        AstenioAnim.SetTrigger("pwTrigger");
    }
}
