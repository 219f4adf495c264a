/*
 * Saves and loads progress as one scene name in a text file under Application.persistentDataPath,
 * using a single instance kept across scene loads. Guardar writes the active scene's name. Cargar
 * loads the stored scene, or Opening when no file exists. Reiniciar resets the file to Opening,
 * and DatosAGuardar only wraps the string.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GuardarCargar : MonoBehaviour
{
    public static GuardarCargar instance;

    private string rutaArchivo;

    private void Awake()
    {
        rutaArchivo = Application.persistentDataPath + "/Salvado.dat";

        // The first instance becomes the shared one and survives scene changes; any later copy
        // destroys its own GameObject.
        if (GuardarCargar.instance == null)
        {
            GuardarCargar.instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            if (GuardarCargar.instance != this)
                Destroy(gameObject);
        }
    }

    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    public void Guardar()
    {
        DatosAGuardar datosAGuardar = new DatosAGuardar(SceneManager.GetActiveScene().name);

        File.WriteAllText(rutaArchivo, datosAGuardar.GetNivel());
    }

    public void Cargar()
    {
        if (File.Exists(rutaArchivo))
        {
            // The file holds only the scene name, so its whole text is passed on to LoadScene.
            DatosAGuardar datosCargados = new DatosAGuardar(File.ReadAllText(rutaArchivo));

            SceneManager.LoadScene(datosCargados.GetNivel());
        }
        else
        {
            SceneManager.LoadScene("Opening");
        }
    }

    public void Reiniciar()
    {
        DatosAGuardar datosAGuardar = new DatosAGuardar("Opening");

        File.WriteAllText(rutaArchivo, datosAGuardar.GetNivel());
    }

    public string GetRutaArchivo()
    {
        return rutaArchivo;
    }
}

/// <summary>
/// The file text is the nivel string itself, not a serialized form of this object.
/// </summary>
[System.Serializable]
public class DatosAGuardar
{
    private string nivel;

    public DatosAGuardar(string nivel)
    {
        this.nivel = nivel;
    }

    public string GetNivel()
    {
        return nivel;
    }
}
