/*
 * Picks one of two animations for a spawned Libelula. Start draws valor as 1, 2 or 3, and a
 * coroutine sets L1 for 1 or 2 and L2 for 3. Update starts a new coroutine every frame, so from
 * one second onward the integer is set again every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LibelulaBehavior1 : MonoBehaviour
{
    [SerializeField] private Transform libelulaSize;

    private Animator LibelulaAnim;

    private int valor;

    void Start()
    {
        LibelulaAnim = GetComponent<Animator>();
        valor = Random.Range(1, 4);
    }

    // Update is called once per frame
    void Update()
    {
        StartCoroutine(ControlLibelula());
    }

    private IEnumerator ControlLibelula()
    {
        yield return new WaitForSeconds(1.0f);
        Libelula1o2();
    }

    private void Libelula1o2()
    {
        if (valor <= 2)
        {
            LibelulaAnim.SetInteger("L1", 1);
        }
        else if (valor > 2)
        {
            LibelulaAnim.SetInteger("L2", 1);
        }
    }

}
