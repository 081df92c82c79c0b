/// <summary>
/// A game's budget; its value + 2 names the preview cover texture.
/// </summary>
public enum Budget
{
    Low,
    Middle,
    High
}
