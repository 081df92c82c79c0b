/*
 * Turns a Game into serializable fields and back. The constructor copies the shared part through
 * the SaveData_Product base and the game's own fields here. getGame rebuilds a Game from the saved
 * name, applies restore, then sets each field in turn.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// A game in a save: its predecessor is kept by name (empty for none) and found again among the
/// loaded games; its engine and publishing contract by their own save forms.
/// </summary>
[Serializable]
public class SaveData_Game : SaveData_Product
{
    public string SAVE_Predecessor;
    public Genre SAVE_Genre;
    public Budget SAVE_Budget;
    public int[] SAVE_Stars;
    public int SAVE_Resolution;
    public int SAVE_Languages;
    public Dictionary<int, List<int>> SAVE_Platforms;
    public SaveData_Engine SAVE_Engine;
    public float SAVE_BetaTest;
    public float SAVE_Bugs;
    public License SAVE_License;
    public SaveData_Contract SAVE_Publisher;
    public DateTime SAVE_PublishingDate;
    public float SAVE_IncomeContract;

    public SaveData_Game(Game kGame) : base(kGame)
    {
        // Only the predecessor's name is stored; getGame leaves Predecessor unset.
        SAVE_Predecessor = kGame.Predecessor != null ? kGame.Predecessor.Name : string.Empty;
        SAVE_Genre = kGame.Genre;
        SAVE_Budget = kGame.Budget;
        SAVE_Stars = kGame.Stars;
        SAVE_Resolution = kGame.Resolution;
        SAVE_Languages = kGame.Languages;
        // The dictionary itself is kept, not a copy; it holds only ints and lists of ints, which
        // SaveGameBinder accepts on load.
        SAVE_Platforms = kGame.Platforms;
        SAVE_Engine = new SaveData_Engine(kGame.Engine);
        SAVE_BetaTest = kGame.BetaTest;
        SAVE_Bugs = kGame.Bugs;
        SAVE_License = kGame.License;
        // A game without a publisher stays null in the save, and stays null again after getGame.
        SAVE_Publisher = kGame.Publisher != null ? new SaveData_Contract(kGame.Publisher) : null;
        SAVE_PublishingDate = kGame.PublishingDate;
        SAVE_IncomeContract = kGame.fIncomeContract;
    }

    public Game getGame()
    {
        Game kGame = new Game(SAVE_Name);
        restore(kGame);
        kGame.Genre = SAVE_Genre;
        kGame.Budget = SAVE_Budget;
        kGame.Stars = SAVE_Stars;
        kGame.Resolution = SAVE_Resolution;
        kGame.Languages = SAVE_Languages;
        kGame.Platforms = SAVE_Platforms;
        // A new Engine is built from the nested save form, so after loading it is not the same
        // object as any engine restored from another list.
        kGame.Engine = SAVE_Engine.getEngine();
        kGame.BetaTest = SAVE_BetaTest;
        kGame.Bugs = SAVE_Bugs;
        kGame.License = SAVE_License;
        kGame.Publisher = SAVE_Publisher != null ? new Contract(SAVE_Publisher) : null;
        kGame.PublishingDate = SAVE_PublishingDate;
        kGame.fIncomeContract = SAVE_IncomeContract;
        return kGame;
    }
}
