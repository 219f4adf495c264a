using UnityEngine;
using UnityEngine.SceneManagement;

public class continuarScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ContinuarPartida()
    {
        // Load work is handed to GuardarCargar.instance, which must exist in the scene when the
        // button is pressed.
        GuardarCargar.instance.Cargar();
    }
}
