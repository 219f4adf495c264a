/*
 * Steps a tutorial through fifteen pages by spawning prefabs under the object named Canvas. Start
 * shows page one. Each GoToTutoNNN spawns page NNN plus fresh nextUI and backUI copies, then
 * removes the previous page by looking up its clone name. Each method removes only the page just
 * before it, so pages must be advanced one at a time. TutoReturnMenu leaves the tutorial by
 * loading a scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutoScript : MonoBehaviour
{
    /// <summary>
    /// Each prefab's name must be exactly Tuto001, Tuto002 and so on. Instantiate names a copy with
    /// (Clone) appended, and the GoTo methods find pages by that name.
    /// </summary>
    [SerializeField] private GameObject Tuto001;
    [SerializeField] private GameObject Tuto002;
    [SerializeField] private GameObject Tuto003;
    [SerializeField] private GameObject Tuto004;
    [SerializeField] private GameObject Tuto005;
    [SerializeField] private GameObject Tuto006;
    [SerializeField] private GameObject Tuto007;
    [SerializeField] private GameObject Tuto008;
    [SerializeField] private GameObject Tuto009;
    [SerializeField] private GameObject Tuto010;
    [SerializeField] private GameObject Tuto011;
    [SerializeField] private GameObject Tuto012;
    [SerializeField] private GameObject Tuto013;
    [SerializeField] private GameObject Tuto014;
    [SerializeField] private GameObject Tuto015;
    /// <summary>
    /// These two are spawned again with every page, alongside the page itself.
    /// </summary>
    [SerializeField] private GameObject nextUI;
    [SerializeField] private GameObject backUI;
    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find runs on each call and returns null if no active object named Canvas
        // exists. The copies become children of that object.
        Instantiate(Tuto001, GameObject.Find("Canvas").transform);
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Instantiate(backUI, GameObject.Find("Canvas").transform);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// This method removes page one before spawning page two, while later methods spawn first.
    /// Destroy waits until the end of the frame, so either order gives the same result once the
    /// frame ends.
    /// </summary>
    public void GoToTuto002()
    {
        Destroy(GameObject.Find("Tuto001(Clone)"));
        Instantiate(Tuto002, GameObject.Find("Canvas").transform);
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Instantiate(backUI, GameObject.Find("Canvas").transform);
    }

    /// <summary>
    /// The new copy is named Tuto003(Clone), so the lookup for Tuto002(Clone) can't pick it up.
    /// </summary>
    public void GoToTuto003()
    {
        Instantiate(Tuto003, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Tuto002(Clone)"));
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Instantiate(backUI, GameObject.Find("Canvas").transform);
    }

    /// <summary>
    /// Only Tuto003(Clone) is removed. Calling this while another page is showing, say page five,
    /// leaves that page in place.
    /// </summary>
    public void GoToTuto004()
    {
        Instantiate(Tuto004, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Tuto003(Clone)"));
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Instantiate(backUI, GameObject.Find("Canvas").transform);
    }

    public void GoToTuto005()
    {
        Instantiate(Tuto005, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Tuto004(Clone)"));
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Instantiate(backUI, GameObject.Find("Canvas").transform);
    }

    public void GoToTuto006()
    {
        Instantiate(Tuto006, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Tuto005(Clone)"));
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Instantiate(backUI, GameObject.Find("Canvas").transform);
    }

    public void GoToTuto007()
    {
        Instantiate(Tuto007, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Tuto006(Clone)"));
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Instantiate(backUI, GameObject.Find("Canvas").transform);
    }

    public void GoToTuto008()
    {
        Instantiate(Tuto008, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Tuto007(Clone)"));
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Instantiate(backUI, GameObject.Find("Canvas").transform);
    }

    public void GoToTuto009()
    {
        Instantiate(Tuto009, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Tuto008(Clone)"));
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Instantiate(backUI, GameObject.Find("Canvas").transform);
    }

    public void GoToTuto010()
    {
        Instantiate(Tuto010, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Tuto009(Clone)"));
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Instantiate(backUI, GameObject.Find("Canvas").transform);
    }

    public void GoToTuto011()
    {
        Instantiate(Tuto011, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Tuto010(Clone)"));
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Instantiate(backUI, GameObject.Find("Canvas").transform);
    }

    public void GoToTuto012()
    {
        Instantiate(Tuto012, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Tuto011(Clone)"));
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Instantiate(backUI, GameObject.Find("Canvas").transform);
    }

    public void GoToTuto013()
    {
        Instantiate(Tuto013, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Tuto012(Clone)"));
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Instantiate(backUI, GameObject.Find("Canvas").transform);
    }

    public void GoToTuto014()
    {
        Instantiate(Tuto014, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Tuto013(Clone)"));
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Instantiate(backUI, GameObject.Find("Canvas").transform);
    }

    /// <summary>
    /// This is the last page, and after it the only exit in this class is TutoReturnMenu.
    /// </summary>
    public void GoToTuto015()
    {
        Instantiate(Tuto015, GameObject.Find("Canvas").transform);
        Destroy(GameObject.Find("Tuto014(Clone)"));
        Instantiate(nextUI, GameObject.Find("Canvas").transform);
        Instantiate(backUI, GameObject.Find("Canvas").transform);
    }

    public void TutoReturnMenu()
    {
         // LoadScene defaults to single mode, which unloads the current scene and every object
         // spawned here. The named scene must be in the build settings.
         SceneManager.LoadScene("Level_1.1_Scene");
    }
}
