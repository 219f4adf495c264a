using UnityEngine;

public class GreenBirdAnim : MonoBehaviour
{
    [SerializeField]
    private AudioSource fuenteAudio1;
    [SerializeField]
    private AudioSource fuenteAudio2;

    private Animator gBirdAnim;
    void Start()
    {
        //referencia el componente
        gBirdAnim = GetComponent<Animator>();
        // This replaces the inspector value with the first AudioSource on this object; only the
        // second source stays as assigned.
        fuenteAudio1 = GetComponent<AudioSource>();
    }

    void Update()
    {
        CheckAnimGreenBird();
    }

    private void CheckAnimGreenBird()
    {
        // Sings once when the hit begins, so both sounds play through while it lasts.
        if (HitEvenGreen.Instance.EnableHit && !gBirdAnim.GetBool("OnGreenBird"))
        {
            gBirdAnim.SetBool("OnGreenBird", true);
            GreenBirdSing();
        }
        else if (!HitEvenGreen.Instance.EnableHit)
        {
            gBirdAnim.SetBool("OnGreenBird", false);
        }
    }

    public void GreenBirdSing()
    {
        //controla sonido de aleteo
        fuenteAudio1.Play();

        //controla sonido del canto                                        
        fuenteAudio2.Play();                                                     
    }
}
