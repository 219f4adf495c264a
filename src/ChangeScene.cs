/*
 * Loads the scene named in nameScene in two ways. One is when Escape is held, outside the five
 * level scenes checked in Update, and only after a two second delay. The other is whenever
 * OtherScene is called. Other scripts reach the component through a lazily found static instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour
{
    private bool puedoCambiarEscena;

    /*
     * Uso de singleton
     */
    private static ChangeScene instance;
    public static ChangeScene Instance
    {
        get
        {
            if (instance == null)
            {
                // Finds the first active ChangeScene and caches it; if none exists the field stays
                // null and the next access searches again.
                instance = FindObjectOfType<ChangeScene>();
            }

            return instance;
        }
    }

    /*
     * Serialized variable
     */
    [SerializeField]
    private string nameScene;

    // Start is called before the first frame update
    void Start()
    {
        // Escape does nothing until this timer fires, because puedoCambiarEscena starts false and
        // only ActivarCambiarEscena sets it.
        Invoke("ActivarCambiarEscena", 2.0f);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            // Escape returns to nameScene from any scene except these five levels.
            if(SceneManager.GetActiveScene().name != "Level_1_Scene")
            {
                if(SceneManager.GetActiveScene().name != "Level_2_Scene")
                {
                    if(SceneManager.GetActiveScene().name != "Level_3_Scene")
                    {
                        if(SceneManager.GetActiveScene().name != "Level_4_Scene")
                        {
                            if(SceneManager.GetActiveScene().name != "Level_5_Scene")
                            {
                                if (puedoCambiarEscena)
                                {
                                    SceneManager.LoadScene(nameScene);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unlike the Escape path, this loads at once, with no delay and no scene check.
    /// </summary>
    public void OtherScene()
    {
        SceneManager.LoadScene(nameScene);
    }

    private void ActivarCambiarEscena()
    {
        puedoCambiarEscena = true;
    }
}
