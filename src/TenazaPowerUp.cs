/*
 * Lets a character hold the disco. PowerUpAction sets PWDiscoPegado, shows the character's
 * DiscoPegado child and starts the pwTenazaIdle animation, enabling the Jugador's Animator first.
 * PowerUpExit frees the disco and then clears both holding flags and resets the three tenaza
 * animator integers. For the Jugador it also disables the Animator and restores spriteOriginal.
 */
using UnityEngine;

public class TenazaPowerUp : PowerUpPadre, IPowerUp
{
    public override void Start()
    {
        base.Start();
    }
    public override void Update()
    {
        base.Update();
    }

    public void PowerUpAction(Character character)
    {
        character.PWDiscoPegado = true;

        character.transform.Find("DiscoPegado").gameObject.SetActive(true);
        if (character is Jugador)
        {
            Animator jugadorTenaza = character.GetComponent<Animator>();
            // The player's Animator is on only during this power-up. Exit disables it again and
            // puts back spriteOriginal so the last animated frame does not stay on screen.
            jugadorTenaza.enabled = true;
            jugadorTenaza.SetInteger("pwTenazaIdle", 1);
            PWActiveJugadorFx(Jugador.Instance.indicePWUsando);
        }
        else if (character is Enemigo)
        {
            character.GetComponent<Animator>().SetInteger("pwTenazaIdle", 1);
            Enemigo enemigoTenaza = (Enemigo)character;
            PWActiveEnemigoFx(enemigoTenaza.indicePWUsando);
        }
    }

    public void PowerUpExit(Character character)
    {
        // These steps run unconditionally, so a disco that was never caught is also set to
        // Dynamic, parented to GameZone and has its EscalaBaseTrapecio enabled.
        GameObject disco = GameObject.Find("Disco");
        disco.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        disco.transform.SetParent(GameObject.Find("GameZone").transform);
        disco.GetComponent<EscalaBaseTrapecio>().enabled = true;

        character.PWDiscoPegado = false;
        // discoPegado is cleared together with PWDiscoPegado so no holding state outlasts the
        // power-up.
        character.discoPegado = false;

        character.transform.Find("DiscoPegado").gameObject.SetActive(false);
        if (character is Jugador)
        {
            Jugador jugadorTenaza = (Jugador)character;
            jugadorTenaza.GetComponent<Animator>().SetInteger("pwTenazaIdle", 0);
            jugadorTenaza.GetComponent<Animator>().SetInteger("pwTenazaOpen", 0);
            jugadorTenaza.GetComponent<Animator>().SetInteger("pwTenazaClose", 0);
            jugadorTenaza.GetComponent<Animator>().enabled = false;
            jugadorTenaza.GetComponent<SpriteRenderer>().sprite = jugadorTenaza.spriteOriginal;

            PWDeleteJugadorFx(Jugador.Instance.indicePWUsando);
        }
        else if (character is Enemigo)
        {
            Enemigo enemigoTenaza = (Enemigo)character;
            enemigoTenaza.GetComponent<Animator>().SetInteger("pwTenazaIdle", 0);
            enemigoTenaza.GetComponent<Animator>().SetInteger("pwTenazaOpen", 0);
            enemigoTenaza.GetComponent<Animator>().SetInteger("pwTenazaClose", 0);

            PWDeleteEnemigoFx(enemigoTenaza.indicePWUsando);
        }
    }
}
