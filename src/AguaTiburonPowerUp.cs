using UnityEngine;

public class AguaTiburonPowerUp : PowerUpPadre, IPowerUp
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
        if (character is Enemigo)
        {
            // Requires an active "aguaTiburonFX(Clone)" under GameZone, otherwise this throws.
            GameObject tiburon = GameObject.Find("GameZone").transform.Find("aguaTiburonFX(Clone)").gameObject;//Obtenemos el GameObject que tiene el animator a setear
            // Each enemy use moves "forward" one step from 0 up to 4; once at 4 it stays there.
            if((tiburon.GetComponent<Animator>().GetInteger("forward") == 0))
            {
                tiburon.GetComponent<Animator>().SetInteger("forward", 1);//Cambiamos el valor del parámetro con el que activamos la transición
            }
            else if((tiburon.GetComponent<Animator>().GetInteger("forward") == 1))
            {
                tiburon.GetComponent<Animator>().SetInteger("forward", 2);//Cambiamos el valor del parámetro con el que activamos la transición
            }
            else if(tiburon.GetComponent<Animator>().GetInteger("forward") == 2)
            {
                tiburon.GetComponent<Animator>().SetInteger("forward", 3);//Cambiamos el valor del parámetro con el que activamos la transición
            }
            else if(tiburon.GetComponent<Animator>().GetInteger("forward") == 3)
            {
                tiburon.GetComponent<Animator>().SetInteger("forward", 4);//Cambiamos el valor del parámetro con el que activamos la transición
            }
                
        }
    }

    public void PowerUpExit(Character character)
    {
        
    }
}
