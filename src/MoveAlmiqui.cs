/*
 * Moves this object along its local right axis at a steady speed every frame. Awake first makes
 * physics skip contacts between its collider and several named scene objects.
 */
using UnityEngine;
public class MoveAlmiqui : MonoBehaviour
{
    //********************************************* ATRIBUTOS ***************************************** 

    [SerializeField] private float speed = 5f;
    [SerializeField] private Collider2D almiquiCollider;
    [SerializeField] private Collider2D[] CollidersMesa;
    private Transform almiquiRun;

    //******************************************** METODOS ******************************************
    void FixedUpdate() {}
    void Awake()
    {
        // Objects named Jugador, Hockey Border and Disco must exist when Awake runs, since
        // GameObject.Find returns null for a missing name.
        Physics2D.IgnoreCollision(almiquiCollider, GameObject.Find("Jugador").GetComponent<Collider2D>());
        // Indices 1 and 2 follow GetComponents order, so the border's first collider still
        // collides.
        Physics2D.IgnoreCollision(almiquiCollider, GameObject.Find("Hockey Border").GetComponents<Collider2D>()[1]);
        Physics2D.IgnoreCollision(almiquiCollider, GameObject.Find("Hockey Border").GetComponents<Collider2D>()[2]);
        Physics2D.IgnoreCollision(almiquiCollider, GameObject.Find("Jugador").GetComponentInChildren<Collider2D>());
        Physics2D.IgnoreCollision(almiquiCollider, GameObject.Find("Disco").GetComponent<Collider2D>());
    }

    void Start()
    {
        almiquiRun = GetComponent<Transform>();
    }

    void Update()
    {
        // Scaled by Time.deltaTime, so with speed 5 it covers 5 units per second at any frame
        // rate.
        almiquiRun.transform.Translate(Vector2.right * speed * Time.deltaTime);
    }
}
