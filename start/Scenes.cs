// The host's scene table: in place of Unity's scene files, each scene name gives the objects it
// holds (by name or path "A/B") and the scripts that run on them. Tests build scenes through it too.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
    public static readonly Dictionary<string, (string sPath, Type[] akScripts)[]> Table = new Dictionary<string, (string, Type[])[]>
    {
        ["StartScene"] = new (string, Type[])[]
        {
            ("GameManager", new Type[] { typeof(DontDestroyOnLoad) }),
        },
    };

    /// <summary>Inspector arrays whose length must match the game's data ("Type.field").</summary>
    public static readonly Dictionary<string, int> ArrayLengths = new Dictionary<string, int>
    {
    };

    public static void Register()
    {
        foreach (KeyValuePair<string, int> kLength in ArrayLengths)
            Player.ArrayLengths[kLength.Key] = kLength.Value;
        foreach (KeyValuePair<string, (string, Type[])[]> kScene in Table)
            Player.RegisterScene(kScene.Key, () => build(kScene.Value));
    }

    /// <summary>The scene's objects, all placeholders, then their scripts in the table's order.</summary>
    static void build((string sPath, Type[] akScripts)[] akObjects)
    {
        foreach ((string sPath, Type[] akScripts) in akObjects)
        {
            GameObject kObject = Player.MakePlaceholder(sPath);
            foreach (Type kScript in akScripts)
                kObject.AddComponent(kScript);
        }
    }
}
