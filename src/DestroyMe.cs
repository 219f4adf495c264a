/*
 * Schedules its own GameObject's destruction time seconds after Awake.
 */
using UnityEngine;

public class DestroyMe : MonoBehaviour
{
    public float time;

    private void Awake()
    {
        Destroy(gameObject,time);
    }

  
}
