using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>Starts the game as the host does, on a fresh GameData, with no files of earlier runs.</summary>
static class Play
{
    /// <summary>The game from its start; kBefore may set GameData up first, as saved settings would; bKeepFiles keeps what earlier starts wrote.</summary>
    public static void Start(System.Action<GameData> kBefore = null, bool bKeepFiles = false)
    {
        Player.Reset();
        typeof(GameData).GetField("s_kInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Timeline.Instance = null;
        if (!bKeepFiles)
        {
            foreach (string sFile in Directory.GetFiles(".", "*.gt2s"))
                File.Delete(sFile);
            File.Delete("PlayerPrefs.txt");
        }
        UnityEngine.Random.InitState(7);
        kBefore?.Invoke(GameData.Instance);
        Scenes.Register();
        Player.LoadScene("StartScene");
        Player.Frame();
    }

    public static string Run(string sCommand)
    {
        return Program.Run(sCommand);
    }

    /// <summary>
    /// A new endless game through the menu: 0 easy, 1 hard; from January of nYear, which a game
    /// has reached before (startData.gt2s).
    /// </summary>
    public static void NewGame(int nDifficulty = 0, int nYear = MainMenuButtonFunctions.FirstStartYear)
    {
        if (nYear > MainMenuButtonFunctions.FirstStartYear)
        {
            Write("startData.gt2s", nYear + ";0");
            Run("call MainMenuScripts MainMenuButtonFunctions.onStartYear " + (nYear - MainMenuButtonFunctions.FirstStartYear));
        }
        Run("set m_kInputCompanyName InputField.text Acme Games");
        Run("call MainMenuScripts MainMenuButtonFunctions.onDifficulty " + nDifficulty);
        Run("call MainMenuScripts MainMenuButtonFunctions.onStartNewGame");
        Run("frames 1");
    }

    public static GameManager GameManager
    {
        get { return Tools.findGameObject<GameManager>("GameManager"); }
    }

    /// <summary>Writes a file of the game as the game writes them.</summary>
    public static void Write(string sFile, string sContent)
    {
#pragma warning disable SYSLIB0011
        using (FileStream kStream = File.Open(sFile, FileMode.Create))
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(kStream, sContent);
#pragma warning restore SYSLIB0011
    }

    /// <summary>The game's clock, as many frames as nDays take at normal speed.</summary>
    public static void Days(int nDays)
    {
        Player.Frames(nDays * 60 + 1);
    }
}

/// <summary>A test of the game: at its end, nothing the game did logged an error (an exception or a missing text).</summary>
public abstract class GameTest : System.IDisposable
{
    public void Dispose()
    {
        Xunit.Assert.Empty(Player.Errors);
    }
}
