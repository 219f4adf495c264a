using UnityEngine;

/// <summary>
/// Enemy attack mode: fires the power-up in slot indice after a random delay while none is in use.
/// </summary>
public class AtaquePowerUpState : IPowerUpState
{
    private Enemigo enemigo;

    private int indice;

    private float timer;

    private float contador;

    public void PowerUpEnter(Enemigo enemigo, int indice)
    {
        this.enemigo = enemigo;
        this.indice = indice;
        timer = Random.Range(1f, 4f);
    }

    public void PowerUpUpdate()
    {
        Contador();

    }
    public void PowerUpExit()
    {
         
    }
    private void Contador()
    {
        contador += Time.deltaTime;

        // The wait is drawn once on entering, so the launch happens after one to four seconds.
        if (contador >= timer && !enemigo.usingPowerUp)
        {
            enemigo.LanzarPowerUp(indice);
        }

    }
    
}
