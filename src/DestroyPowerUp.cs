/*
 * Unless time is -1, removes this object after time seconds and, at the same delay, calls
 * SetDestinoPowerUpZero on the first Enemigo found.
 */
using UnityEngine;

public class DestroyPowerUp : MonoBehaviour
{
    public float time;

    private void Awake()
    {
        if(time != -1)
        {
            Invoke("ResetearDestinoEnemigo",time);
            Destroy(gameObject,time);
        }        
    }
    
    private void ResetearDestinoEnemigo()
    {
        FindObjectOfType<Enemigo>().SetDestinoPowerUpZero();
    }
}
