/// <summary>
/// Which messages pause the game: every message, the important ones only, or none.
/// </summary>
public enum InformationMessageStop
{
    None,
    ImportantOnly,
    AfterEveryMessage
}
