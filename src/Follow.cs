/*
 * Keeps this object at target's position plus offset after each Update, including in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Follow : MonoBehaviour
{
    public Transform target;
    public Vector3 offset;

    private void LateUpdate()
    {
        if (target)
        {
            transform.position = target.position + offset;
        }
    }
}
