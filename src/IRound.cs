/// <summary>
/// One round of the match, driven by RoundManager: Enter when it starts, During every frame, Exit
/// when the next round replaces it.
/// </summary>
public interface IRound
{
    void Enter();
    void During();
    void Exit();
}
