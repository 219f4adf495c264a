/// <summary>
/// Kind of a power-up; the characters and PowerUpsManager compare it by name.
/// </summary>
public enum TipoPowerUp
{
    Ataque,
    Defensa,
    Especial,
    Curacion,
    JefeNivel
}
