using UnityEngine;

public class RedBirdAnim : MonoBehaviour
{
    [SerializeField]
    private AudioSource fuenteAudio1;
    [SerializeField]
    private AudioSource fuenteAudio2;

    private Animator rBirdAnim;
    void Start()
    {
        //referencia el componente
        rBirdAnim = GetComponent<Animator>();
        // This replaces the inspector value with the first AudioSource on this object; only the
        // second source stays as assigned.
        fuenteAudio1 = GetComponent<AudioSource>();
    }

    void Update()
    {
        CheckAnimRedBird();
    }

    private void CheckAnimRedBird()
    {
        // Sings once when the hit begins, so both sounds play through while it lasts.
        if (HitEvenRed.Instance.EnableHit && !rBirdAnim.GetBool("OnRedBird"))
        {
            rBirdAnim.SetBool("OnRedBird", true);
            RedBirdSing();
        }
        else if (!HitEvenRed.Instance.EnableHit)
        {
            rBirdAnim.SetBool("OnRedBird", false);
        }
    }

    public void RedBirdSing()
    {
        //controla sonido de aleteo
        fuenteAudio1.Play();

        //controla sonido del canto                                        
        fuenteAudio2.Play();                                                     
    }
}
