/*
 * Exposes a single Ayuda1 through a lazily found Instance. AnimHelp1 sets the integer parameter
 * help1 on the serialized Animator to 1, and nothing in this class sets it back to 0.
 */
using UnityEngine;

public class Ayuda1 : MonoBehaviour
{
    private static Ayuda1 instance;
    //**********************************ATRIBUTOS*********************************************

     [SerializeField] private Animator Animayuda1;
     //*******************************************METODOS**********************************************
     public static Ayuda1 Instance
     {
        get
        {
            if(instance == null) {
                // Searches only while the cache is null, so the first active Ayuda1 found keeps
                // being returned.
                instance= FindObjectOfType<Ayuda1>();
            }
            return instance;
        }
     }


    void Start(){}

    void Update(){}

    public void AnimHelp1()
    {
        Animayuda1.SetInteger("help1",1);
    }
}
