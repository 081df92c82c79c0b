/*
 * Wraps one DateTime in a serializable class that the save forms use for their dates.
 */
using System;

[Serializable]
public class SaveData_DateTime
{
    public DateTime SaveData;

    public SaveData_DateTime(DateTime kDateTime)
    {
        SaveData = kDateTime;
    }
}
