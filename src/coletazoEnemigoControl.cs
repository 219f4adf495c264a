/*
 * Latches once the Disco object's y falls below zero, then enables this object's collider every
 * fixed step. Nothing in this class turns the collider off again.
 */
using UnityEngine;

public class coletazoEnemigoControl : MonoBehaviour
{
    private bool estaEnTerrenoContrario;
    void Start()
    {
    }

    void FixedUpdate()
    {
        if (estaEnTerrenoContrario == false && GameObject.Find("Disco").transform.position.y < 0f)
        {
            estaEnTerrenoContrario = true;
        }
        ActivarCollider();
    }

    private void ActivarCollider()
    {
        if (estaEnTerrenoContrario == true)
        {
            GetComponent<Collider2D>().enabled = true;
        }
    }
}
