/*
 * Turns a key into display text in the player's language. Each public method only names a table's
 * resource path; text loads that table on first use, keeps its Parser in a cache shared by all
 * methods and keyed by path, and reads the key's row at the column for GameData.Instance.Language.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts in the chosen language, one table a method (key, then English, German,
/// Spanish, Italian and French). A key with no row logs an error and stands for itself.
/// </summary>
public static class Texts
{
    /// <summary>
    /// Filled only on first use of a path and never emptied, so each table is read from Resources
    /// once per run, and methods naming the same path share one Parser.
    /// </summary>
    private static readonly Dictionary<string, Parser> s_akTables = new Dictionary<string, Parser>();

    private static string text(string sPath, string sKey)
    {
        Parser kParser;
        if (!s_akTables.TryGetValue(sPath, out kParser))
        {
            // Six columns a row: the key and the five languages.
            kParser = new Parser((TextAsset)Resources.Load(sPath, typeof(TextAsset)), 6);
            s_akTables[sPath] = kParser;
        }

        // Column 0 holds the key, hence the + 1: Language 2 reads column 3, the Spanish text.
        string sText = kParser.text(sKey, GameData.Instance.Language + 1);
        if (sText == null)
        {
            Debug.LogError("No text '" + sKey + "' in " + sPath);
            // Giving back the key keeps something readable on screen, while the log names the
            // table that lacks the row.
            return sKey;
        }
        // A table writes a line break as a backslash and an n; they become a real newline here.
        return sText.Replace("\\n", "\n");
    }

    public static string Advert(string sKey) { return text(Defines.Advert.LocalizationPath, sKey); }
    public static string DeveloperOffice(string sKey) { return text(Defines.DeveloperOffice.LocalizationPath, sKey); }
    public static string Genre(string sKey) { return text(Defines.Genres.LocalizationPath, sKey); }
    public static string HelpSystem(string sKey) { return text("Localization/Misc/HelpSystem", sKey); }
    public static string ImportantMessages(string sKey) { return text("Localization/Misc/ImportantMessages", sKey); }
    public static string Law(string sKey) { return text(Defines.Law.LocalizationPath, sKey); }
    public static string Mall(string sKey) { return text(Defines.Mall.LocalizationPath, sKey); }
    public static string Menu(string sKey) { return text(Defines.Menu.LocalizationPath, sKey); }
    public static string Misc(string sKey) { return text("Localization/Misc/Misc", sKey); }
    public static string Office(string sKey) { return text(Defines.Office.LocalizationPath, sKey); }
    public static string SystemAnnouncement(string sKey) { return text("Localization/Platforms/SystemAnnouncement", sKey); }
    public static string SystemRelease(string sKey) { return text("Localization/Platforms/SystemRelease", sKey); }
    public static string University(string sKey) { return text(Defines.University.LocalizationPath, sKey); }
}
