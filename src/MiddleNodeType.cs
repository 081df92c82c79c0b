/// <summary>
/// The kinds of note shown in the middle of the screen.
/// </summary>
public enum MiddleNodeType
{
    GameLose,
    SystemAnnouncment,
    SystemRelease,
    ProductReleased
}
