using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Slash : MonoBehaviour
{
    public GameObject Slash2;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Starts a new coroutine every frame; each activates Slash2 0.2 seconds after it starts.
        StartCoroutine(Slashes());
    }

    IEnumerator Slashes()
    {
        yield return new WaitForSeconds(0.2f);
        Slash2.SetActive(true);
    }
}
