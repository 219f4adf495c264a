/*
 * Ignores collisions between layers 8 and 9 scene-wide, and EjercerFuerza kicks this body with a
 * random impulse.
 */
using UnityEngine;

public class CocosScript : MonoBehaviour
{
    void Start()
    {
        Physics2D.IgnoreLayerCollision(8, 9);
    }
    void FixedUpdate()
    {
    }
    public void EjercerFuerza()
    {
        // Integer Random.Range excludes its maximum, so each axis gets a whole number from -15 to
        // 14.
        GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-15, 15), Random.Range(-15, 15)),ForceMode2D.Impulse);
    }
}
