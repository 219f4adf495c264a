using UnityEngine;

/// <summary>
/// Moves left and right with D and A at fast units per second; holding both cancels out.
/// </summary>
public class movePlayer : MonoBehaviour
{
    [SerializeField] private float fast;
    [SerializeField] private Transform player;
    // Start is called before the first frame update
    void Start()
    {
        player = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.D))
        {
            player.Translate(Vector2.right * fast * Time.deltaTime);
        }

        if(Input.GetKey(KeyCode.A))
        {
            player.Translate(Vector2.left * fast * Time.deltaTime);
        }
    }
}
