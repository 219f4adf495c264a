/*
 * Latches once the Disco object's y rises above zero, then enables this object's collider every
 * fixed step. Nothing in this class turns the collider off again.
 */
using UnityEngine;

public class coletazoJugadorControl : MonoBehaviour
{
    private bool estaEnTerrenoContrario;
    void Start()
    {

    }

    void FixedUpdate()
    {
        if (estaEnTerrenoContrario == false && GameObject.Find("Disco").transform.position.y > 0f)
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
