/// <summary>
/// Technology categories; the names are also the texture folders of the technologies.
/// </summary>
public enum FeatureTechnology
{
    Graphic,
    Controls,
    Sound,
    Multiplayer,
    Browser,
    Misc
}
