using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroAlvaVik : MonoBehaviour
{
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        // Loads the main menu after four seconds.
        if (timer >= 4f)
        {
            timer = 0;
            SceneManager.LoadScene("MainMenuScene");
        }
    }
}
