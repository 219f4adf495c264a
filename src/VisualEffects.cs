/*
 * Holds a list of effect objects behind a lazily found Instance. FindVisualEffects walks the list
 * and returns the first entry whose name matches, or null.
 */
using System.Collections.Generic;
using UnityEngine;

public class VisualEffects : MonoBehaviour
{
    public List<GameObject> listaVisualEffects;
    private static VisualEffects instance;


    public static VisualEffects Instance
    {
        get
        {
            if(instance == null) {
                instance= FindObjectOfType<VisualEffects>();
            }
            return instance;
        }
    }
    

    
    public GameObject FindVisualEffects(string visualEffects)
    {
        foreach (GameObject  item in listaVisualEffects)
        {
            // The comparison is exact and case-sensitive, and with duplicate names the earliest
            // list entry wins.
            if(item.name == visualEffects)
            {
                return item;
            }
        }
        return null;
     }
}
