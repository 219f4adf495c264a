/*
 * Moves this transform in local space each frame from the Horizontal and Vertical input axes. With
 * the axis fully right and Speed at 5, it moves 5 units per second.
 */
using UnityEngine;

public class move : MonoBehaviour
{
    [SerializeField] private int Speed = 5;
    

    private Transform Mover;

    void Start()
    {
        Mover = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        Mover.Translate(Input.GetAxis("Horizontal") * Speed * Time.deltaTime * Vector2.right);
        Mover.Translate(Input.GetAxis("Vertical") * Speed * Time.deltaTime * Vector2.up);
    }
}
