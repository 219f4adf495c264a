/// <summary>
/// A power-up as the characters hold it in their slots: its kind, level and duration, and what it
/// does when it is used and when it ends.
/// </summary>
public interface IPowerUp
{
    TipoPowerUp GetTipoPowerUp();
    int GetNivel();
    float GetDuracion();
    void PowerUpAction(Character character);
    void PowerUpExit(Character character);
}
