/*
 * On Awake, stops contact between the primary collider and the first entry of othersColliders,
 * which must have at least one element.
 */
using UnityEngine;

public class IgnoreCollision : MonoBehaviour
{
    [SerializeField] private Collider2D colliderprimary;
    [SerializeField] private Collider2D[] othersColliders;

    private void Awake()
    {
       Physics2D.IgnoreCollision(colliderprimary, othersColliders[0]);
    }
}
