/*
 * Keeps the enemy moving while a timer runs, then hands control to DefenseState once a randomly
 * chosen duration has passed. Enter must run before Execute, because Execute uses the enemy
 * reference stored there.
 */
using UnityEngine;

public class AttackState : IEnemyState
{
    private Enemigo enemigo;

    private float attackTimer;
    private float attackDuration;

    public void Execute()
    {
        enemigo.Move();
        Attack();
    }

    public void Enter(Enemigo enemigo)
    {
        this.enemigo = enemigo;

        // The int overload of Random.Range leaves out the upper bound, so the attack lasts a whole
        // number of seconds from 5 to 14.
        attackDuration = Random.Range(5, 15);

        enemigo.CambiarLimites(false);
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

    private void Attack()
    {
        attackTimer += Time.deltaTime;

        if (attackTimer >= attackDuration)
        {
            enemigo.CambiarEstado(new DefenseState());
        }
    }

    public void AfectarTiempo(float timer, float duration)
    {
        
    }
}
