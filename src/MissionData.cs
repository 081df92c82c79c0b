/// <summary>
/// The missions: their texts and their start.
/// </summary>
public class MissionData
{
}
