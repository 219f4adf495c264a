/*
 * Spawns a copy of the Libelula prefab on a repeating cycle. The flag starts a spawn that waits
 * one second, and a frame counter sets the flag again every 300 frames.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class CtlLibelula : MonoBehaviour
{
    [SerializeField] private GameObject Libelula;

    bool LibelulaActiva = true;
    private int clock;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (LibelulaActiva == true)
        {
            LibelulaActiva = false;
            StartCoroutine(LibelulaStart());
        }
        clock = clock + 1;
        // The count is in frames, not seconds, so the time between spawns changes with the frame
        // rate.
        if (clock == 300)
        {
            LibelulaActiva = true;
            clock = 0;
        }

    }

    private IEnumerator LibelulaStart()
    {
        yield return new WaitForSeconds(1.0f);
        Instantiate(Libelula);
    }
}
