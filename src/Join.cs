/*
 * When an object tagged Player hits this body, the body stops, snaps to Father's position and
 * becomes its child. Start also turns off collisions between layers 9 and 4 for the whole scene.
 */
using UnityEngine;


public class Join : MonoBehaviour
{
    [SerializeField] private GameObject Father;

    void Start()
    {
        Physics2D.IgnoreLayerCollision(9, 4);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
        {
          
            
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            transform.position = Father.transform.position;
            
            // SetParent keeps the world position, which already equals Father's position.
            transform.SetParent(Father.transform);

        }
    }


}
