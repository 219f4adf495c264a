/*
 * Turns off collisions between this collider and the one assigned in the inspector.
 */
using UnityEngine;

public class IC : MonoBehaviour
{
    [SerializeField] private Collider2D ObtainColl;
    void Start()
    {
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(),ObtainColl);
    }

    private void Update()
    {

    }
}
