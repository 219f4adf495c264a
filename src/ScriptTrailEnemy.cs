/*
 * Enables the trail whenever this object's Enemigo is in hit state, and a two-second counter
 * disables it.
 */
using UnityEngine;

public class ScriptTrailEnemy : MonoBehaviour
{
    //***CONTRA ********************************************
    public float conter;

    // ***************************************ATRIBUTOS**************************************
    [SerializeField] private TrailRenderer tr;
    //****************Inicializacion******************
    void Start()
    {
    }

    void Update()
    {
        if (GetComponent<Enemigo>().IsHitState())
        {
            tr.enabled = true;
        }
        conter+=1*Time.deltaTime;	
        // The counter isn't reset when the trail is enabled, so a trail lasts anywhere from 0 to 2
        // seconds.
        if(conter>=2) {
            tr.enabled = false;
            conter = 0;
        }     
    }   
}
