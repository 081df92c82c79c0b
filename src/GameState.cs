/// <summary>
/// Whether the game runs or is paused; Hud's middle notes wait for Running.
/// </summary>
public enum GameState
{
    Pause,
    Running
}
