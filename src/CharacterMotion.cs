using UnityEngine;

public class CharacterMotion : MonoBehaviour
{
    private Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        float horizontal = Input.GetAxis("Horizontal");

        // Only the Y angle is replaced, so X and Z keep their current values.
        Vector3 scale = transform.localEulerAngles;

        // Zero input matches neither branch, so the character keeps its last facing.
        if (horizontal < 0)
        {
            scale.y = 180;
        }
        else if (horizontal > 0)
        {
            scale.y = 0;
        }

        transform.localRotation = Quaternion.Euler(scale);

        animator.SetFloat("Forward", Mathf.Abs(horizontal));
    }
}
