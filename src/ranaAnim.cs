using UnityEngine;

/// <summary>
/// Plays the frog croak animation and sound while HitEvenGreen reports a hit.
/// </summary>
public class ranaAnim : MonoBehaviour
{
    [SerializeField]
    private AudioSource fuenteAudio1;
    Animator ranaAnimCroar;

    // Start is called before the first frame update
    void Start()
    {
        ranaAnimCroar = GetComponent<Animator>();

        // Replaces any serialized AudioSource with the one on this object, which must exist.
        fuenteAudio1 = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        CheckAnimRana();
    }

    private void CheckAnimRana()
    {
        // Croaks once when the hit begins, so the clip plays through while it lasts.
        if (HitEvenGreen.Instance.EnableHit && !ranaAnimCroar.GetBool("OnGreenFrog"))
        {
            ranaAnimCroar.SetBool("OnGreenFrog", true);
            GreenRanaSing();
        }
        else if (!HitEvenGreen.Instance.EnableHit)
        {
            ranaAnimCroar.SetBool("OnGreenFrog", false);
        }
    }

    public void GreenRanaSing()
    {
        fuenteAudio1.Play();
    }
}
