/*
 * Toggles a pause menu with the Escape key and handles its buttons. Pausing shows the menu and its
 * four button canvases, sets Time.timeScale to 0, pauses the music and shows the cursor; resuming
 * reverses each step. While the Skills panel under CanvasPrincipal is open, Escape closes that
 * panel instead of resuming. Restart and Menu load a scene and restore the time scale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pausa : MonoBehaviour
{
    [SerializeField] private GameObject reanudarCambas;
    [SerializeField] private GameObject reiniciarCambas;
    [SerializeField] private GameObject menuCambas;
    [SerializeField] private GameObject habilidadesCambas;

    /// <summary>
    /// Set by Escape and cleared by Escape or Reanudar; a scene load creates a new instance that
    /// starts with it false.
    /// </summary>
    private bool Active;
    public AudioSource backgroundMusicPause;
    [SerializeField] private GameObject MenuPausa;

    void Start()
    {
        MenuPausa.SetActive(false);
        // Replaces any value assigned in the Inspector with the AudioSource on this same object.
        backgroundMusicPause = GetComponent<AudioSource>();
        reanudarCambas.SetActive(false);
        reiniciarCambas.SetActive(false);
        menuCambas.SetActive(false); 
        habilidadesCambas.SetActive(false);

    }

    // Update is called once per frame
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {                        
            // With the Skills panel open and the game not paused, none of the three branches
            // match, so Escape does nothing.
            if (!Active && !IsAdvertenciaActive())
            {
                Active = true;

                MenuPausa.SetActive(true);

                Time.timeScale = 0;

                backgroundMusicPause.Pause();

                ActivarBotonesPause();

                Cursor.visible = true;                

            } else if (Active && IsAdvertenciaActive())
            {                
                // Closes the Skills panel and brings back the pause buttons while the game stays
                // paused.
                DesactivarHabilidades();

            } else if (Active && !IsAdvertenciaActive())
            {
                Active = false;

                MenuPausa.SetActive(false);

                Time.timeScale = 1;

                backgroundMusicPause.Play();

                DesactivarBotonesPause();

                Cursor.visible = false;
            }
        }
    }

    public void Reanudar()
    {
        Active = false;

        MenuPausa.SetActive(false);

        Time.timeScale = 1;

        backgroundMusicPause.Play();

        DesactivarBotonesPause();

        Cursor.visible = false;
    }

    public void Reiniciar()
    {
        // LoadScene completes on a later frame, so the lines after it still run. Time.timeScale is
        // global and would stay 0 in the reloaded scene without the reset.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

        DesactivarBotonesPause();
        Time.timeScale = 1;
        Cursor.visible = false;
    }

    public void Habilidades()
    {
        DesactivarBotonesPause();

        GameObject.Find("CanvasPrincipal").transform.Find("Skills").gameObject.SetActive(true);
    }

    private void DesactivarHabilidades()
    {
        ActivarBotonesPause();

        GameObject.Find("CanvasPrincipal").transform.Find("Skills").gameObject.SetActive(false);
    }

    public void Menu()
    {
        Destroy(GameObject.Find("Option Dificult"));

        SceneManager.LoadScene("MainMenuScene");
        DesactivarBotonesPause();
        Time.timeScale = 1;
        Cursor.visible = true;
    }

    private void ActivarBotonesPause()
    {
        reanudarCambas.SetActive(true);
        reiniciarCambas.SetActive(true);
        menuCambas.SetActive(true);
        habilidadesCambas.SetActive(true);
        
    }

    private void DesactivarBotonesPause()
    {
        reanudarCambas.SetActive(false);
        reiniciarCambas.SetActive(false);
        menuCambas.SetActive(false);
        habilidadesCambas.SetActive(false);
        
    }

    private bool IsAdvertenciaActive()
    {        
        // Transform.Find, unlike GameObject.Find, also returns inactive children, so this works
        // while Skills is hidden; CanvasPrincipal itself must be active to be found.
        if(GameObject.Find("CanvasPrincipal").transform.Find("Skills").gameObject.activeSelf == true)
        {
            return true;
        }
        return false;
    }
}
