/*
 * Drives the SpriteCycle on the same object each frame from a target, the main camera by default.
 * The cycle scrolls by the target's x times factor.x, and this object's local y follows the
 * target's y times factor.y.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(SpriteCycle))]
public class SpriteCycleParallax : MonoBehaviour
{
    public Transform target;
    public Vector2 factor;

    private SpriteCycle spriteCicle;

    private void Awake()
    {
        spriteCicle = GetComponent<SpriteCycle>();
    }

    private void Start()
    {
        if (!target && Camera.main)
        {
            target = Camera.main.transform;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (target && spriteCicle)
        {
            // For example, with factor.x 0.5 and the target at x = 20, the strip scrolls by 10.
            spriteCicle.position = target.position.x * factor.x;

            Vector3 position = transform.localPosition;

            position.y = target.position.y * factor.y;

            transform.localPosition = position;
        }
    }
}
