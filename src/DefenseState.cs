/*
 * Moves the enemy and counts down a random defense time, switching to AttackState when the time
 * runs out or when the BolaValores check passes. When RemateDisco is true, it hands its timer and
 * duration to the enemy and then switches to HitState. AfectarTiempo and ValoresTiempo write that
 * progress back in and read it out.
 */
using UnityEngine;

public class DefenseState : IEnemyState
{
    private Enemigo enemigo;

    private float defenseTimer;
    private float defenseDuration;

    public void Execute()
    {
        enemigo.Move();
        Defense();

        // Switches when entry 1 is at least entry 0 and entry 2 is at most 1. BolaValores is
        // called once for each entry compared.
        if (enemigo.BolaValores()[1] >= enemigo.BolaValores()[0] && enemigo.BolaValores()[2] <= 1)
        {
            enemigo.CambiarEstado(new AttackState());
        }

        if (enemigo.RemateDisco())
        {
            // Stores the current timer and duration on the enemy before the state is replaced, so
            // the countdown is not lost.
            enemigo.SetTimerState(defenseTimer);
            enemigo.SetDurationState(defenseDuration);

            enemigo.CambiarEstado(new HitState());
        }
    }

    public void Enter(Enemigo enemigo)
    {
        this.enemigo = enemigo;

        // The upper bound is left out, so the duration is a whole number from 10 to 19 seconds.
        defenseDuration = Random.Range(10, 20);

        enemigo.CambiarLimites(true);
    }

    public void Exit()
    {
        
    }

    public void OnTriggerEnter(Collider2D other)
    {
        
    }

    public void OnCollisionEnter(Collision2D other)
    {
        
    }

    private void Defense()
    {
        defenseTimer += Time.deltaTime;

        if (defenseTimer >= defenseDuration)
        {
            enemigo.CambiarEstado(new AttackState());
        }
    }

    public void AfectarTiempo(float timer, float duration)
    {
        defenseTimer = timer;
        defenseDuration = duration;
    }

    public float[] ValoresTiempo()
    {
        return new float[] { defenseTimer, defenseDuration };
    }
}
