using System;
using System.Collections.Generic;

/// <summary>
/// The state of the running game: one instance, GameData.Instance.
/// </summary>
public class GameData
{
    private static GameData s_kInstance;

    public static GameData Instance
    {
        get
        {
            if (s_kInstance == null)
                s_kInstance = new GameData();
            return s_kInstance;
        }
    }

    // Working conditions, which set the pace of production
    public int WorkingType { get; set; }
    public int WorkingHours { get; set; }
    public int Holidays { get; set; }

    public List<Game> Games { get; set; } = new List<Game>();
    public List<HomeItem> HomeItems { get; set; } = new List<HomeItem>();
}
