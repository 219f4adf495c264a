using UnityEngine;
using UnityEngine.SceneManagement;

public class ConfirmarSiScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Reset runs before the scene load, so the "Opening" scene starts from reset data.
    /// </summary>
    public void OpcionSi()
    {
        GuardarCargar.instance.Reiniciar();
        SceneManager.LoadScene("Opening");
    }
}
