/*
 * Plays a fixed 17-shot opening sequence on the UI canvas and then moves to the tutorial scene.
 * One coroutine, started in Start, works through the shots. For each one it instantiates the shot
 * prefab and a copy of the shared UI element under the object named Canvas, destroys the previous
 * shot by its clone name, and waits a per-shot delay. The delays add up to 58.8 seconds of scaled
 * time before the scene change.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CtrlOpening : MonoBehaviour
{
    
    /// <summary>
    /// Shot prefabs in display order. Each is found again later by the name Unity gives its
    /// instance, so the assets must keep the names openingS1 to openingS16 for the Destroy lookups
    /// to succeed.
    /// </summary>
    [SerializeField] private GameObject openingS1;
    [SerializeField] private GameObject openingS2;
    [SerializeField] private GameObject openingS3;
    [SerializeField] private GameObject openingS4;
    [SerializeField] private GameObject openingS5;
    [SerializeField] private GameObject openingS6;
    [SerializeField] private GameObject openingS7;
    [SerializeField] private GameObject openingS8;
    [SerializeField] private GameObject openingS9;
    [SerializeField] private GameObject openingS10;
    [SerializeField] private GameObject openingS11;
    [SerializeField] private GameObject openingS12;
    [SerializeField] private GameObject openingS13;
    [SerializeField] private GameObject openingS14;
    [SerializeField] private GameObject openingS15;
    [SerializeField] private GameObject openingS16;
    [SerializeField] private GameObject openingS17;

    /// <summary>
    /// Instantiated again for each shot, after that shot, so as the later sibling under the canvas
    /// it is drawn over it; only the shot clones are destroyed below.
    /// </summary>
    [SerializeField] private GameObject nextUI;

    private void Start()
    {
        // The sequence runs as a coroutine on this component, so disabling or destroying this
        // object stops it midway.
        StartCoroutine(OrderOpening());
    }
    
    void Update(){}

    private IEnumerator OrderOpening()
    {
        // --------------------- Escena opening 1/17 ---------------------        
        Instantiate(openingS1, GameObject.Find("Canvas").transform);
        // Nothing comes before the first shot, so this step has no Destroy; every later step
        // removes the shot shown before it.
        Instantiate(nextUI, GameObject.Find("Canvas").transform);        

        // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the sequence halts here and
        // at every later wait.
        yield return new WaitForSeconds(2.5f);

        // --------------------- Escena opening 2/17 ---------------------        
        Instantiate(openingS2, GameObject.Find("Canvas").transform);
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        // The new shot is created before the old one is destroyed, and Destroy takes effect at the
        // end of the frame, so no frame is drawn without a shot. Transform.Find searches direct
        // children only, by exact name including the (Clone) suffix.
        Destroy(GameObject.Find("Canvas").transform.Find("openingS1(Clone)").gameObject);
        
        yield return new WaitForSeconds(1);

        // --------------------- Escena opening 3/17 ---------------------        
        Instantiate(openingS3, GameObject.Find("Canvas").transform);
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Canvas").transform.Find("openingS2(Clone)").gameObject);

        yield return new WaitForSeconds(2.5f);

        // --------------------- Escena opening 4/17 ---------------------        
        Instantiate(openingS4, GameObject.Find("Canvas").transform);
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Canvas").transform.Find("openingS3(Clone)").gameObject);

        yield return new WaitForSeconds(2);

        // --------------------- Escena opening 5/17 ---------------------        
        Instantiate(openingS5, GameObject.Find("Canvas").transform);
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Canvas").transform.Find("openingS4(Clone)").gameObject);

        yield return new WaitForSeconds(2.8f);

        // --------------------- Escena opening 6/17 ---------------------        
        Instantiate(openingS6, GameObject.Find("Canvas").transform);
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Canvas").transform.Find("openingS5(Clone)").gameObject);

        // The longest gaps come after shot 6 (6 s), shot 13 (5 s), shot 16 (10.5 s) and the final
        // shot (15 s); the others run from 1 to 2.8 s.
        yield return new WaitForSeconds(6);

        // --------------------- Escena opening 7/17 ---------------------        
        Instantiate(openingS7, GameObject.Find("Canvas").transform);
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Canvas").transform.Find("openingS6(Clone)").gameObject);

        yield return new WaitForSeconds(2);

        // --------------------- Escena opening 8/17 ---------------------        
        Instantiate(openingS8, GameObject.Find("Canvas").transform);
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Canvas").transform.Find("openingS7(Clone)").gameObject);

        yield return new WaitForSeconds(2);

        // --------------------- Escena opening 9/17 ---------------------        
        Instantiate(openingS9, GameObject.Find("Canvas").transform);
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Canvas").transform.Find("openingS8(Clone)").gameObject);

        yield return new WaitForSeconds(1);

        // --------------------- Escena opening 10/17 ---------------------        
        Instantiate(openingS10, GameObject.Find("Canvas").transform);
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Canvas").transform.Find("openingS9(Clone)").gameObject);

        yield return new WaitForSeconds(1);

        // --------------------- Escena opening 11/17 ---------------------        
        Instantiate(openingS11, GameObject.Find("Canvas").transform);
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Canvas").transform.Find("openingS10(Clone)").gameObject);

        yield return new WaitForSeconds(1);

        // --------------------- Escena opening 12/17 ---------------------        
        Instantiate(openingS12, GameObject.Find("Canvas").transform);
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Canvas").transform.Find("openingS11(Clone)").gameObject);

        yield return new WaitForSeconds(1);

        // --------------------- Escena opening 13/17 ---------------------        
        Instantiate(openingS13, GameObject.Find("Canvas").transform);
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Canvas").transform.Find("openingS12(Clone)").gameObject);

        yield return new WaitForSeconds(5);

        // --------------------- Escena opening 14/17 ---------------------        
        Instantiate(openingS14, GameObject.Find("Canvas").transform);
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Canvas").transform.Find("openingS13(Clone)").gameObject);

        yield return new WaitForSeconds(1);

        // --------------------- Escena opening 15/17 ---------------------        
        Instantiate(openingS15, GameObject.Find("Canvas").transform);
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Canvas").transform.Find("openingS14(Clone)").gameObject);

        yield return new WaitForSeconds(2.5f);

        // --------------------- Escena opening 16/17 ---------------------        
        Instantiate(openingS16, GameObject.Find("Canvas").transform);
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Canvas").transform.Find("openingS15(Clone)").gameObject);

        yield return new WaitForSeconds(10.5f);

        // --------------------- Escena opening 17/17 ---------------------        
        Instantiate(openingS17, GameObject.Find("Canvas").transform);
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        // Shot 17 is not destroyed by this coroutine; the scene load that follows replaces the
        // whole scene.
        Destroy(GameObject.Find("Canvas").transform.Find("openingS16(Clone)").gameObject);

        // Running total before this wait: 2.5+1+2.5+2+2.8+6+2+2+1+1+1+1+5+1+2.5+10.5 = 43.8 s.
        // Adding these 15 s gives 58.8 s from Start to the tutorial.
        yield return new WaitForSeconds(15);

        // Loads by scene name, which must match a scene in the build settings; the single-mode
        // load unloads this scene, and this component with it.
        SceneManager.LoadScene("Tutorial");
    }

}
