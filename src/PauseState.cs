/// <summary>
/// Why a paused game waits: a message resumes on any key, the menu on its own buttons.
/// </summary>
public enum PauseState
{
    None,
    Message,
    Menu
}
