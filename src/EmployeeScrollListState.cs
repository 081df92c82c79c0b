/// <summary>
/// The role whose staff the developer office lists.
/// </summary>
public enum EmployeeScrollListState
{
    Programmer,
    GraphicArtists,
    SoundDesigner
}
