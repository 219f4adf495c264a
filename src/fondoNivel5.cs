/*
 * Switches a background animator between weather looks: Nublado sets lluvia to 1 and sol to 0, and
 * Soleado does the reverse. Both need Start to have cached the Animator first.
 */
using UnityEngine;

public class fondoNivel5 : MonoBehaviour
{
    private Animator fondo5Anim;

    private void Start()
    {
        fondo5Anim = GetComponent<Animator>();
    }

    private void Update()
    {
        
    }

    public void Nublado()
    {
        fondo5Anim.SetInteger("sol", 0);
        fondo5Anim.SetInteger("lluvia", 1);
    }

    public void Soleado()
    {
        fondo5Anim.SetInteger("lluvia", 0);
        fondo5Anim.SetInteger("sol", 1);
    }
}
