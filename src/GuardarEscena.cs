/*
 * Saves the active scene's name as progress through the shared GuardarCargar instance when this
 * object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GuardarEscena : MonoBehaviour
{
    private void Start()
    {
        GuardarCargar.instance.Guardar();
    }

    private void Update()
    {
        
    }
}
