/*
 * Handles a new-game request. If a save file already exists, it hides the new-game and continue
 * entries under Canvas/PlayButton/playMenu and shows the Advertencia panel instead. Otherwise it
 * resets the save to Opening and loads that scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class nuevoJuegoScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void NuevaPartida()
    {
        // The path comes from the shared GuardarCargar instance, so that object must already
        // exist.
        if (System.IO.File.Exists(GuardarCargar.instance.GetRutaArchivo()))
        {
            GameObject.Find("Canvas").transform.Find("PlayButton").Find("playMenu").Find("NUEVO JUEGO").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("PlayButton").Find("playMenu").Find("CONTINUAR").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("PlayButton").Find("playMenu").Find("btnNuevoJuego").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("PlayButton").Find("playMenu").Find("btnContinuar").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("PlayButton").Find("playMenu").Find("Advertencia").gameObject.SetActive(true);
        }
        else
        {
            // Writes the save file first, so later Cargar calls read Opening from the file.
            GuardarCargar.instance.Reiniciar();
            SceneManager.LoadScene("Opening");
        }
    }
}
