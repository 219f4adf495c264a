/*
 * Applies the tail-swipe power-up for whichever side uses it and undoes it on exit. Player use
 * places the HUD effect at the slot in use, spawns a visual effect and switches the enemy to a
 * defense state. Enemy use places its own HUD effect, spawns another effect and sets a flag on the
 * disc. Exit starts a shared coroutine and removes the HUD effect; for the enemy it also clears
 * the flag and sets the disc's maximum speed to 20.
 */
using UnityEngine;

public class ColaPowerUp : PowerUpPadre, IPowerUp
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
        if (character is Jugador)
        {
            PWActiveJugadorFx(Jugador.Instance.indicePWUsando);                   
            
            //Efecto visual
            Instantiate(VisualEffects.Instance.FindVisualEffects("ColetazoLianFX"), GameObject.Find("GameZone").transform);
                       

            GameObject.Find("Enemigo").GetComponent<Enemigo>().CambiarEstado(new DefenseState());
        }
        else if (character is Enemigo)
        {
            Enemigo enemigo = (Enemigo)character;
            PWActiveEnemigoFx(enemigo.indicePWUsando);
            
            //Efecto visual
            Instantiate(VisualEffects.Instance.FindVisualEffects("ColetazoFX"), GameObject.Find("GameZone").transform);

            GameObject.Find("Disco").GetComponent<Disco>().coletazoPWEnemigo = true;
        }
    }

    public void PowerUpExit(Character character)
    {
        CorrutinaUniversal.Instance.StartCoroutine(CorrutinaUniversal.Instance.ColetazoExit(character));        

        if (character is Jugador)
        {
            // Reads the slot index again, so it must still match the one used at activation for
            // the right effect to be removed.
            PWDeleteJugadorFx(Jugador.Instance.indicePWUsando);
        } 
        else if(character is Enemigo)
        {
            Disco disco = GameObject.Find("Disco").GetComponent<Disco>();

            disco.coletazoPWEnemigo = false;
            disco.SetMaximaVelocidad(20);

            Enemigo enemigo = (Enemigo)character;
            PWDeleteEnemigoFx(enemigo.indicePWUsando);
        }
    }
}
