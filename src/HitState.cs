/*
 * Does all its work in Enter, starting the enemy's transicionAtaque coroutine with the current y
 * position and a target 3 units lower. Execute and the callbacks do nothing.
 */
using UnityEngine;

public class HitState : IEnemyState
{
    private Enemigo enemigo;

    public void Execute()
    {
        
    }

    public void Enter(Enemigo enemigo)
    {
        this.enemigo = enemigo;

        enemigo.StartCoroutine(enemigo.transicionAtaque(enemigo.transform.position.y, enemigo.transform.position.y - 3));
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

    public void AfectarTiempo(float timer, float duration)
    {
        
    }
}
