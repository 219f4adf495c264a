using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AlmiquiIn : MonoBehaviour
{
    /*
     * Uso de singleton
     */
    private static AlmiquiIn instance;
    /// <summary>
    /// Finds and caches the first AlmiquiIn in the scene; null if there is none.
    /// </summary>
    public static AlmiquiIn Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<AlmiquiIn>();
            }

            return instance;
        }
    }

    /*
     * Variables públicas
     */
    [HideInInspector]
    public bool revivir;

    /*
     * Variables privadas
     */
    private float timeAlmiqui;

    /*
     * Serialized variable
     */
    [SerializeField]
    private GameObject almiqui;

    // Start is called before the first frame update
    void Start()
    {
        // Delay is chosen once, between 15 and 30 seconds, and reused for every spawn.
        timeAlmiqui = Random.Range(15.0f, 30.0f);
        // Instantiate below copies this position, so each copy appears at the spawner's local
        // position.
        almiqui.transform.localPosition = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        // revivir is set before the wait, so only one spawn is pending until AlmiquiOut clears it.
        if(!revivir)
        {
            StartCoroutine(corrutinaAlmiqui());
        }
    }

    IEnumerator corrutinaAlmiqui()
    {
        revivir = true;
        yield return new WaitForSeconds(timeAlmiqui);
        Instantiate(almiqui);
    }
}
