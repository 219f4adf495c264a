/*
 * Turns the Disco into a stone state while the power-up lasts. PowerUpAction shows the disco's
 * MeteoriteFX child, sets the toStone animator integer and flags which side caused it. It also
 * sets inmune on one of the disco's health components: vida for the Jugador, vidaPirates for an
 * Enemigo. PowerUpExit clears each of these and sets toIdle.
 */
using UnityEngine;

public class StunearPowerUp : PowerUpPadre, IPowerUp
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
        GameObject disco = FindObjectOfType<Disco>().gameObject;
        disco.transform.Find("MeteoriteFX").gameObject.SetActive(true);
        disco.GetComponent<Animator>().SetInteger("toStone", 1);

        if (character is Jugador)
        {
            FindObjectOfType<Disco>().mareadoPWJugador = true;
            PWActiveJugadorFx(Jugador.Instance.indicePWUsando);
            disco.GetComponent<vida>().inmune = true;
        }
        else if (character is Enemigo)
        {
            Enemigo enemigoStunear = (Enemigo)character;
            FindObjectOfType<Disco>().mareadoPWEnemigo = true;
            PWActiveEnemigoFx(enemigoStunear.indicePWUsando);
            disco.GetComponent<vidaPirates>().inmune = true;
        }
    }
    public void PowerUpExit(Character character)
    {
        // The disco's top speed is set to a fixed 20 on exit, not to a saved value.
        FindObjectOfType<Disco>().SetMaximaVelocidad(20f);
        GameObject disco = FindObjectOfType<Disco>().gameObject;
        disco.transform.Find("MeteoriteFX").gameObject.SetActive(false);
        disco.GetComponent<Animator>().SetInteger("toIdle", 1);
        if (character is Jugador)
        {
            FindObjectOfType<Disco>().mareadoPWJugador = false;
            PWDeleteJugadorFx(Jugador.Instance.indicePWUsando);
            disco.GetComponent<vida>().inmune = false;
        }
        else if (character is Enemigo)
        {
            Enemigo enemigoStunear = (Enemigo)character;
            FindObjectOfType<Disco>().mareadoPWEnemigo = false;
            PWDeleteEnemigoFx(enemigoStunear.indicePWUsando);
            disco.GetComponent<vidaPirates>().inmune = false;
        }
    }
}
