using System;

/// <summary>
/// A saved mission: an endless game's save with the mission and the adviser's text reached.
/// </summary>
[Serializable]
public class SaveData_Mission : SaveData_Endless
{
    public int SAVE_MissionNumber;
    public int SAVE_MissionText;
}
