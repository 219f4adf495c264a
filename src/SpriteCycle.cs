/*
 * Lays a list of sprites end to end and scrolls them as a looping strip, also in the editor.
 * Setting position first places each sprite at the summed widths of the sprites before it. It then
 * shifts all of them by position modulo the strip's total width. A sprite pushed past either end
 * moves to the other end, and the whole strip is shifted left by offset times the total width.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class SpriteCycle : MonoBehaviour
{
    public List<SpriteRenderer> spriteRenderers = new List<SpriteRenderer>();
    [Range(0.0f, 1.0f)]
    public float offset;

    private float totalWidth = 1.0f;
    private float mPosition;

    public float position
    {
        get
        {
            return mPosition;
        }

        set
        {
            float scaleX = transform.localScale.x;
            mPosition = value;

            if (scaleX > 0)
            {
                // Divides by the x scale so a world distance becomes a local one; the division is
                // skipped when the scale is zero or negative.
                mPosition /= scaleX;
            }

            Vector3 position = Vector3.zero;
            // The width is recomputed on each set. A list entry with no renderer or no sprite adds
            // no width and is not moved.
            totalWidth = 0;

            //Set position
            for (int s = 0; s < spriteRenderers.Count; ++s)
            {
                SpriteRenderer spriteRenderer = spriteRenderers[s];

                if (spriteRenderer && spriteRenderer.sprite)
                {
                    spriteRenderer.transform.localPosition = position;
                    position.x += spriteRenderer.sprite.bounds.size.x;
                    totalWidth += spriteRenderer.sprite.bounds.size.x;
                }
            }

            //Wrapping Logic
            float wrappedPosition = mPosition % totalWidth;

            for (int s = 0; s < spriteRenderers.Count; ++s)
            {
                SpriteRenderer spriteRenderer = spriteRenderers[s];

                if (spriteRenderer && spriteRenderer.sprite)
                {
                    Vector3 tempPosition = spriteRenderer.transform.localPosition + Vector3.right * wrappedPosition;

                    if (tempPosition.x <= (-spriteRenderer.sprite.bounds.size.x))
                    {
                        tempPosition.x += totalWidth;
                    }
                    else if (tempPosition.x > totalWidth)
                    {
                        tempPosition.x -= totalWidth;
                    }

                    // For example, offset 0.5 on a strip 8 wide shifts every sprite 4 units left.
                    tempPosition.x -= (offset * totalWidth);

                    spriteRenderer.transform.localPosition = tempPosition;
                }
            }
        }
    }

    private void Awake()
    {
        position = 0.0f;
    }

    private void OnValidate()
    {
        // Reapplies the layout whenever inspector values change, so offset and list edits show at
        // once.
        position = 0.0f;
    }
}
