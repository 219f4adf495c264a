/*
 * Exposes a lazily found Ayuda2 through Instance. AnimHelp1 sets the Animator integer parameter
 * help2 to 1, and no code here resets it.
 */
using UnityEngine;

public class Ayuda2 : MonoBehaviour
{
    //***************************** ATRIBUTOS *************************************************
    private static Ayuda2 instance;
    [SerializeField] private Animator Animayuda2;
    //******************************* METODOS ********************************************
    public static Ayuda2 Instance
    {
        get
        {
            if(instance == null) {
                // Returns null when no active Ayuda2 exists in the scene.
                instance= FindObjectOfType<Ayuda2>();
            }
            return instance;
        }
        }

    void Start(){}

    void Update(){}

    public void AnimHelp1()
    {
        Animayuda2.SetInteger("help2", 1);
    }
}
