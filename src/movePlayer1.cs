using UnityEngine;
using UnityEngine.U2D;

/// <summary>
/// Like movePlayer, but also flips the sprite to face the direction of travel; it starts facing
/// left.
/// </summary>
public class movePlayer1 : MonoBehaviour
{
    [SerializeField] private float fast;
    [SerializeField] private SpriteRenderer R;
    private Transform player;


    // Start is called before the first frame update
    void Start()
    {
        player = GetComponent<Transform>();
        R.flipX = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.D))
        {
            player.Translate(Vector2.right * fast * Time.deltaTime);

            // When D and A are both held, A is checked last and wins, so the sprite faces left.
            R.flipX = false;
        }

        if(Input.GetKey(KeyCode.A))
        {
            player.Translate(Vector2.left * fast * Time.deltaTime);

            R.flipX = true;
        }
    }
}
