/*
 * Switches between the main menu's panels (play, two help pages and credits) when the buttons call
 * its methods. The public Mostrar_ and Help methods hide some panels at once and then start a
 * coroutine. The coroutines for play, help and credits first run a wave animation through
 * menuEfect, play the ola clip after one second and swap panels two seconds later. Each coroutine
 * ends with at most one panel active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    [SerializeField] private GameObject buttonHelp1;
    [SerializeField] private GameObject buttonHelp2;

    
    [SerializeField] private GameObject PlayMenu;
    [SerializeField] private GameObject Ayuda1;
    [SerializeField] private GameObject Ayuda2;
    [SerializeField] private GameObject Creditos;

    public Animator MainMenuOlas;
    public AudioClip ola;
    private AudioSource aguaRebota;
    /// <summary>
    /// The help navigation buttons start hidden, and only Mostrar_BotonAyuda shows them.
    /// </summary>
    private void Awake()
    {
        buttonHelp1.SetActive(false);
        buttonHelp2.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Assigned in Start, so the coroutines that play sound need Start to have run first.
        aguaRebota = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public IEnumerator ConteoAyuda1()
    {
        // Keeps menuEfect at 2 for one frame before setting it to 1.
        MainMenuOlas.SetInteger("menuEfect", 2);
        yield return new WaitForSeconds(0f);
        MainMenuOlas.SetInteger("menuEfect", 1);

        // Timeline: the wave starts at 0 s, the sound plays at 1 s and the panels swap at 3 s.
        yield return new WaitForSeconds(1f);
        aguaRebota.clip = ola;
        aguaRebota.Play();

        yield return new WaitForSeconds(2f);
        PlayMenu.SetActive(false);
        Creditos.SetActive(false);
        Ayuda2.SetActive(false);
        Ayuda1.SetActive(true);
    }

    /// <summary>
    /// No wave or sound; the zero-second wait only delays the swap by a frame.
    /// </summary>
    public IEnumerator ConteoAyuda2()
    {
        yield return new WaitForSeconds(0f);
        PlayMenu.SetActive(false);
        Creditos.SetActive(false);
        Ayuda1.SetActive(false);
        Ayuda2.SetActive(true);
    }

    /// <summary>
    /// Same panel swap as the end of ConteoAyuda1, without the wave.
    /// </summary>
    public IEnumerator ConteoAyuda3()
    {
        yield return new WaitForSeconds(0f);
        PlayMenu.SetActive(false);
        Creditos.SetActive(false);
        Ayuda2.SetActive(false);
        Ayuda1.SetActive(true);
    }

    public IEnumerator ConteoAyuda4()
    {
        MainMenuOlas.SetInteger("menuEfect", 2);
        yield return new WaitForSeconds(0f);
        MainMenuOlas.SetInteger("menuEfect", 1);

        yield return new WaitForSeconds(1f);
        aguaRebota.clip = ola;
        aguaRebota.Play();

        yield return new WaitForSeconds(2f);
        PlayMenu.SetActive(false);
        Ayuda1.SetActive(false);
        Ayuda2.SetActive(false);
        Creditos.SetActive(true);
    }

    public IEnumerator ConteoAyuda5()
    {
        MainMenuOlas.SetInteger("menuEfect", 2);
        yield return new WaitForSeconds(0f);
        MainMenuOlas.SetInteger("menuEfect", 1);

        yield return new WaitForSeconds(1f);
        aguaRebota.clip = ola;
        aguaRebota.Play();

        yield return new WaitForSeconds(2f);
        // Going back to the play panel also hides the help buttons.
        buttonHelp1.SetActive(false);
        buttonHelp2.SetActive(false);
        Ayuda1.SetActive(false);
        Ayuda2.SetActive(false);
        Creditos.SetActive(false);
        PlayMenu.SetActive(true);
    }

    /// <summary>
    /// Hides every panel and shows none.
    /// </summary>
    public IEnumerator ConteoAyuda6()
    {
        yield return new WaitForSeconds(0f);
        Creditos.SetActive(false);
        Ayuda1.SetActive(false);
        Ayuda2.SetActive(false);
        PlayMenu.SetActive(false);
    }

    public void Mostrar_BotonJugar()
    {
        StartCoroutine(ConteoAyuda5());
    }

    public void Mostrar_BotonAyuda()
    {
        buttonHelp1.SetActive(true);
        buttonHelp2.SetActive(true);

        PlayMenu.SetActive(false);
        Creditos.SetActive(false);
        StartCoroutine(ConteoAyuda1());
    }

    public void Help1()
    {
        PlayMenu.SetActive(false);
        Creditos.SetActive(false);
        StartCoroutine(ConteoAyuda2());
    }

    /// <summary>
    /// Help2 and Help3 both lead to the first help page through ConteoAyuda3.
    /// </summary>
    public void Help2()
    {
        PlayMenu.SetActive(false);
        StartCoroutine(ConteoAyuda3());
    }

    public void Help3()
    {
        PlayMenu.SetActive(false);
        StartCoroutine(ConteoAyuda3());
    }

    public void Help4()
    {
        PlayMenu.SetActive(false);
        Creditos.SetActive(false);
        StartCoroutine(ConteoAyuda6());
    }

    public void Mostrar_BotonCreditos()
    {
        buttonHelp1.SetActive(false);
        buttonHelp2.SetActive(false);

        PlayMenu.SetActive(false);
        Ayuda1.SetActive(false);
        StartCoroutine(ConteoAyuda4());
    }

    public void Mostrar_BotonSalir()
    {
        // Application.Quit does nothing inside the editor.
        Application.Quit();
    }
}
