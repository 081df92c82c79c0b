/// <summary>
/// The speeds of the game clock; the value is Timeline.Speed.
/// </summary>
public enum GameSpeed
{
    Pause,
    Normal,
    Fast,
    Fastest
}
