/*
 * Plays a timed ending slideshow. Each step adds the next image under the Canvas and removes the
 * previous one, and the last step loads MainMenuScene. The steps take 3 + 5 + 6 + 5 = 19 seconds
 * in total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndingScript : MonoBehaviour
{
    [SerializeField] private GameObject endingImg1;
    [SerializeField] private GameObject endingImg2;
    [SerializeField] private GameObject endingImg3;
    [SerializeField] private GameObject endingImg4;

    private void Start()
    {
        StartCoroutine(EndingStart());
    }

    private void Update()
    {
        
    }

    private IEnumerator EndingStart()
    {
        Instantiate(endingImg1, GameObject.Find("Canvas").transform);

        yield return new WaitForSeconds(3f);

        Instantiate(endingImg2, GameObject.Find("Canvas").transform);
        // The Canvas audio starts together with the second image.
        GameObject.Find("Canvas").GetComponent<AudioSource>().enabled = true;
        // Instantiate adds a (Clone) suffix to the copy's name, so these lookups only work if the
        // prefabs are named endingImg1, endingImg2 and so on.
        Destroy(GameObject.Find("endingImg1(Clone)"));

        yield return new WaitForSeconds(5f);

        Instantiate(endingImg3, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("endingImg2(Clone)"));

        yield return new WaitForSeconds(6f);

        Instantiate(endingImg4, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("endingImg3(Clone)"));

        yield return new WaitForSeconds(5f);

        SceneManager.LoadScene("MainMenuScene");
    }
}
