using UnityEngine;
using UnityEngine.UI;

public class DefaultCursorReturn : MonoBehaviour
{
    [SerializeField] private Texture2D normalCursor;
    

    // Start is called before the first frame update
    void Start()
    {
        // Every click on this button puts the normal cursor back.
        GetComponent<Button>().onClick.AddListener(SetNormalCursor);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void SetNormalCursor()
    {
        Cursor.SetCursor(normalCursor, Vector2.zero, CursorMode.Auto);
    }
}
