using UnityEngine;

public class PutOpacity : MonoBehaviour
{
    public SpriteRenderer FillTuto;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
