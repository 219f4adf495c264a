/// <summary>
/// A state of the enemy's power-up state machine: passive, healing, defence, attack or counter.
/// </summary>
public interface IPowerUpState
{
    void PowerUpEnter(Enemigo enemigo, int indice);
    void PowerUpUpdate();
    void PowerUpExit();
}
