using UnityEngine;

/// <summary>
/// Shows the cursor and sets its texture when the menu starts.
/// </summary>
public class SetCursorMenuActive : MonoBehaviour
{
    [SerializeField]
    private Texture2D normalCursor;
    
    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = true;
        SetNormalCursor();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    private void SetNormalCursor()
    {
        // A hotspot of Vector2.zero puts the click point at the texture's top-left corner.
        Cursor.SetCursor(normalCursor , Vector2.zero , CursorMode.Auto);
    }
    
}
