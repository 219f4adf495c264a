/*
 * Enables the trail on a left-click while Player's y is at or below -3.2. It hides the trail
 * whenever a free-running counter reaches two seconds.
 */
using UnityEngine;

public class ScriptTrailPlayer : MonoBehaviour
{

     //***CONTRA ********************************************
    public float conter;
     

    // ***************************************ATRIBUTOS**************************************
    [SerializeField] private GameObject Player;
    [SerializeField] private TrailRenderer tr;
    //****************Inicializacion******************
    void Start(){}

    void Update()
    {
        //********** Turn ON SB trail ******@
        if (Input.GetMouseButtonDown(0) && Player.transform.position.y <= -3.2)
        {
            //****** TR visible ***** //
            tr.enabled = true;
        }
        // The counter runs without regard to clicks, so a click at conter 1.5 gets a trail that
        // lasts about 0.5 s.
        conter+=1*Time.deltaTime;	
        if(conter>=2) { 
            tr.enabled = false;
            conter = 0;
        }     
    }   
}
