/// <summary>
/// State of the match.
/// </summary>
public enum GameState
{
    Playing,
    Pause
}
