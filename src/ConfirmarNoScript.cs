/*
 * Backs out of a warning prompt in the play menu. OpcionNo hides the Advertencia panel and shows
 * the new-game and continue labels and buttons again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ConfirmarNoScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OpcionNo()
    {
        // Transform.Find reaches inactive children, so these entries under
        // Canvas/PlayButton/playMenu are found whether shown or hidden. Only Canvas has to be
        // active for GameObject.Find.
        GameObject.Find("Canvas").transform.Find("PlayButton").Find("playMenu").Find("Advertencia").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("PlayButton").Find("playMenu").Find("NUEVO JUEGO").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("PlayButton").Find("playMenu").Find("CONTINUAR").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("PlayButton").Find("playMenu").Find("btnNuevoJuego").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("PlayButton").Find("playMenu").Find("btnContinuar").gameObject.SetActive(true);
    }
}
