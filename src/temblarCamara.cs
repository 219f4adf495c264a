/*
 * Controls the Animator integer CameraMoveHit on MoveCameraForHit, with a lazily cached Instance
 * for callers. HitCamera sets it to 1 and HitCameraFalse sets it to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class temblarCamara : MonoBehaviour
{
    //**************** ATRIBUTOS ***************
    [SerializeField] private Animator MoveCameraForHit;
    private static temblarCamara instance;
    //****************** MÉTODOS ******************
    public static temblarCamara Instance
    {
        get
        {
            if(instance == null) {
                instance= FindObjectOfType<temblarCamara>();
            }
            return instance;
        }
    }

    //**************** MAIN ***************
    void Start()
    {
       
    }

    void Update()
    {
        // Re-applies 1 every frame while vida.Instance.hit is true, so a HitCameraFalse call
        // during that time is overwritten on the next frame.
        if (vida.Instance.hit)
            HitCamera();
    }

    //**************** EXTRA ***************

    public void HitCamera()
    {
         MoveCameraForHit.SetInteger("CameraMoveHit", 1);
    }

    public void HitCameraFalse()
    {
         MoveCameraForHit.SetInteger("CameraMoveHit", 0);
    }
}
