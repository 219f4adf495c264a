/*
 * Drives TiburonAnim and this object's audio sources. It switches between two trigger sets by
 * RoundManager.Instance.victoriasJugador: below 1 uses the plain names, otherwise the names ending
 * in 1. HitEnemy picks hit or lose from the vidaPirates health, and the sound methods play
 * AudioSources by index.
 */
using UnityEngine;

public class animTiburon : MonoBehaviour
{
    //********************************** ATRIBUTOS********************************************
    public Animator TiburonAnim;
    private static animTiburon instance;
    //********************************** METODOS ********************************************
    public static animTiburon Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<animTiburon>();
            }
            return instance;
        }
    }
    //****************Inicializacion******************
    vidaPirates catchHitPirates;

    //**************************** MAIN ***************************************
    void Start()
    {
        catchHitPirates = GameObject.FindGameObjectWithTag("Disco").GetComponent<vidaPirates>();
    }

    void Update()
    {
    }
    //**************************** EXTRA ***************************************
    public void HitEnemy()
    {
        // Example: victoriasJugador 0 with 150 health and damage 90 leaves 60, so hitTrigger
        // fires. At victoriasJugador 1 the same numbers fire hitTrigger1.
        if(RoundManager.Instance.victoriasJugador < 1){ //Segunda etapa Tiburoncin
            if (vidaPirates.Instance.CorazonPirates - vidaPirates.Instance.Damage() > 0)
                TiburonAnim.SetTrigger("hitTrigger");
            else LoseEnemy1();
        }
        else{
            if(vidaPirates.Instance.CorazonPirates - vidaPirates.Instance.Damage() > 0) //Segunda etapa tiburoncin fantasma
                TiburonAnim.SetTrigger("hitTrigger1");
            else LoseEnemy2();
        }
    }
    public void LoseEnemy1()
    {
        TiburonAnim.SetTrigger("loseTrigger");
    }

        public void LoseEnemy2()
    {
        TiburonAnim.SetTrigger("loseTrigger1");
    }

    public void StandUpEnemy()
    {
    }

    public void WinEnemy()
    {
        //Segunda etapa Tiburoncin
        if(RoundManager.Instance.victoriasJugador < 1){
            TiburonAnim.SetTrigger("winTrigger");
        }
        //Segunda etapa Tiburoncin fantasma
        else{
            TiburonAnim.SetTrigger("winTrigger1");
        }
    }
    /// <summary>
    /// Uses the same split as WinEnemy: victoriasJugador below 1 fires pwTrigger, otherwise
    /// pwTrigger1.
    /// </summary>
    public void LanzarPW(){
        //Segunda etapa Tiburoncin
        if(RoundManager.Instance.victoriasJugador < 1){
            TiburonAnim.SetTrigger("pwTrigger");
        }
        //Segunda etapa Tiburoncin fantasma
        else{
            TiburonAnim.SetTrigger("pwTrigger1");
        }
    }
    public void PWSound(){
        // Plays only when victoriasJugador is exactly 1, so 0 or 2 and above stay silent, unlike
        // the < 1 test used for triggers.
        if (RoundManager.Instance.victoriasJugador == 1){
            // Indexes follow GetComponents order on this object: 0 PWSound, 1 LoseSound, 2
            // StanUpSound, 3 IdleSoundFX, 4 ValvulaSound. With fewer sources, the missing index
            // throws IndexOutOfRangeException.
            GetComponents<AudioSource>()[0].Play();
        }
    }
    public void LoseSound()
    {
        GetComponents<AudioSource>()[1].Play();
    }

    public void StanUpSound()
    {
        GetComponents<AudioSource>()[2].Play();
    }

    public void IdleSoundFX()
    {
        if (RoundManager.Instance.victoriasJugador == 1){
            GetComponents<AudioSource>()[3].Play();
        }
    }

    public void ValvulaSound()
    {
        GetComponents<AudioSource>()[4].Play();
    }
}
