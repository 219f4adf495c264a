/// <summary>
/// A movement state of the enemy's state machine: attack, defence or hit.
/// </summary>
public interface IEnemyState
{
    void Enter(Enemigo enemigo);
    void Execute();
    void Exit();
    void AfectarTiempo(float timer, float duration);
}
