/*
 * Shows a hand cursor while the mouse is over this object's collider and the normal cursor once it
 * leaves, but only while the active scene reports itself loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CursorPersonalizado : MonoBehaviour
{
    [SerializeField] private Texture2D normalCursor;
    [SerializeField] private Texture2D handCursor;

    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    private void OnMouseEnter()
    {
        if (SceneManager.GetActiveScene().isLoaded)
        {
            // Vector2.zero puts the click hotspot at the texture's top-left corner.
            Cursor.SetCursor(handCursor, Vector2.zero, CursorMode.Auto);    
        }
    }

    private void OnMouseExit()
    {
        if (SceneManager.GetActiveScene().isLoaded)
        {
            Cursor.SetCursor(normalCursor, Vector2.zero, CursorMode.Auto);    
        }
    }
}
