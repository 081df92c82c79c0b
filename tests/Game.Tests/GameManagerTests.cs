/*
 * Drives the game manager through whole play sessions and checks what it leaves in game data, the
 * timeline, the HUD and the save files. Each test starts the game through Play.Start, usually
 * followed by Play.NewGame, then advances time with two local runners. runUntil plays at top speed
 * up to a date and clears each modal note with Return; runUntilPaused stops at the first such note
 * so its title can be checked. Save and archive tests read the written files back with read. The
 * second class covers table look-ups on a game already started in its constructor.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The GameManager's jobs: start-up, a new game, the months, production, the menu, saves and archives.</summary>
public class GameManagerTests : GameTest
{
    public GameManagerTests()
    {
        Play.Start();
    }

    /// <summary>
    /// The Hud is looked up on every access, so it is always the one in whatever scene is loaded.
    /// </summary>
    static Hud hud
    {
        get { return Tools.findGameObject<Hud>("Hud"); }
    }

    /// <summary>
    /// Runs the clock at its fastest until the date, answering each middle note with a key and
    /// starting the clock again where a message stopped it.
    /// </summary>
    static void runUntil(DateTime kDate)
    {
        // The 100000-frame cap ends the loop even if the date is never reached. A paused clock is
        // set back to the fastest speed before each frame, because a message that stops the clock
        // leaves it paused. After the frame, any state other than Running is taken as a middle
        // note and answered with Return.
        for (int i = 0; i < 100000 && Timeline.Instance.Time < kDate; i++)
        {
            if (Timeline.Instance.Speed == (int)GameSpeed.Pause)
                Timeline.Instance.Speed = (int)GameSpeed.Fastest;
            Player.Frame();
            if (Play.GameManager.GameState != GameState.Running)
                Play.Run("key Return");
        }
    }

    /// <summary>Runs the clock until a middle note pauses the game.</summary>
    static void runUntilPaused()
    {
        // Stops at the first frame after which the state is no longer Running, or after 10000
        // frames.
        for (int i = 0; i < 10000 && Play.GameManager.GameState == GameState.Running; i++)
            Player.Frame();
    }

    [Fact]
    public void StartUpPlaysTheMenuMusic()
    {
        Sound kSound = Tools.findGameObject<Sound>("Sound");

        Assert.Equal("Menu-Music", Play.GameManager.m_sActiveMusic);
        Assert.True(kSound.isSoundPlaying());
        Assert.Equal("Sounds/Music/Menu-Music", kSound.m_kMusic.clip.name);
    }

    [Theory]
    [InlineData(0, 275000, 0.75f)]
    [InlineData(1, 125000, 0.5f)]
    public void NewGameBeginsInTheOfficeWithTheMarketSetUp(int nDifficulty, int nMoney, float fReputation)
    {
        // Difficulty 0 starts with 275000 and reputation 0.75, and difficulty 1 with 125000 and
        // 0.5. The HUD money line uses thousand separators and two decimals, for example
        // 275,000.00 $.
        Play.NewGame(nDifficulty);

        GameData kData = GameData.Instance;
        Assert.Equal("Office", Application.loadedLevelName);
        Assert.Equal("Acme Games", kData.CompanyName);
        Assert.Equal(nMoney, kData.CorporateAccount);
        Assert.Equal(fReputation, kData.Reputation);
        Assert.Equal(new DateTime(1990, 1, 1), Timeline.Instance.Time);
        Assert.Equal(6, kData.AvailableProgrammer.Count);
        Assert.Equal(9, kData.AdditionalAvailableSoundDesigner.Count);
        Assert.Equal(4, kData.Companies.Count(c => c.IsEnemy));
        Assert.Equal(4, kData.EnemyGames.Count);
        Assert.Equal(3, kData.Contracts.Count);
        Assert.Equal(2, kData.PublicEngines.Count);
        Assert.Equal(5, kData.Licenses.Count);
        Assert.Equal(37, kData.HomeItems.Count);
        Assert.Contains("Hud/m_kMoney: " + nMoney.ToString("N0", System.Globalization.CultureInfo.InvariantCulture) + ".00 $", Play.Run("show"));
    }

    [Fact]
    public void ANewGameAfterAGameStartsAfresh()
    {
        Play.NewGame();
        GameData kData = GameData.Instance;
        kData.Programmers.Add(new Programmer("Ann Lee", 30, EmployeePosition.Junior, EmployeeContract.Employee, 1000, 3, 3));
        kData.Engines.Add(kData.PublicEngines[0]);
        kData.Games.Add(new Game("Space Race"));
        kData.HomeItems.Find(i => i.eItemType == HomeAccessoires.Couch).bBought = true;
        Play.GameManager.showMenu(true);

        // The second new game must clear the lists the first one filled and rebuild the 37 home
        // items as not bought, even while the menu is open.
        Play.NewGame();

        Assert.Empty(kData.Programmers);
        Assert.Empty(kData.Engines);
        Assert.Empty(kData.Games);
        Assert.Equal(37, kData.HomeItems.Count);
        Assert.DoesNotContain(kData.HomeItems, i => i.bBought);
    }

    [Fact]
    public void NewGameNeedsACompanyName()
    {
        Play.Run("call MainMenuScripts MainMenuButtonFunctions.onStartNewGame");
        Play.Run("frames 60");

        Assert.Equal("StartScene", Application.loadedLevelName);
        Assert.Equal(Texts.Menu("Please enter a company name!"), Tools.findGameObject<Text>("Status").text);
    }

    [Fact]
    public void AMonthBooksRentAndSalaryAndRenewsTheMarket()
    {
        Play.NewGame();
        Employee kApplicant = GameData.Instance.AvailableProgrammer[0];

        // Running to 2 February passes one month end. The account goes from 275000 to 270000 after
        // 4000 rent and 1000 salary, and the opening 275000 goes into Financials. A second balance
        // sheet is opened, the first applicant leaves the market and reputation drifts from 0.75
        // to 0.74.
        runUntil(new DateTime(1990, 2, 2));

        GameData kData = GameData.Instance;
        Assert.Equal(270000m, kData.CorporateAccount);
        Assert.Equal(2, kData.BalanceSheets.Count);
        Assert.Equal(4000f, kData.BalanceSheets[0].OutgoingsRent);
        Assert.Equal(1000f, kData.BalanceSheets[0].OutgoingsSalaries);
        Assert.Equal(1000m, kData.PrivateMoney);
        Assert.Equal(new[] { 275000m }, kData.Financials);
        Assert.DoesNotContain(kApplicant, kData.AvailableProgrammer);
        Assert.Equal(3, kData.Contracts.Count);
        Assert.Equal(0.74f, kData.Reputation, 3);
    }

    [Fact]
    public void MonthsInTheRedWarnThenLoseTheGame()
    {
        Play.NewGame(1);
        // Difficulty 1 is started with a negative account. The first month end counts one month in
        // the red and warns with a three-month count; the fourth pauses the game with a closing
        // note and writes the start-data file.
        GameData.Instance.CorporateAccount = -1000m;

        runUntil(new DateTime(1990, 2, 2));
        Assert.Equal(1, GameData.Instance.MonthInMinus);
        Assert.Contains("3 months", hud.m_akNotes[0].text);
        // runUntilPaused never changes the speed, so the speed is set here to keep the clock
        // running.
        Timeline.Instance.Speed = (int)GameSpeed.Fastest;

        runUntilPaused();

        Assert.Equal(4, GameData.Instance.MonthInMinus);
        Assert.Equal(Texts.Misc("158"), hud.m_kMiddleNoteTitle.text);
        Assert.Equal(GameState.Pause, Play.GameManager.GameState);
        Assert.Equal("1990;1", read("startData.gt2s"));

        DateTime kDate = Timeline.Instance.Time;
        // Once the closing note is confirmed, Escape opens the menu without a resume button, and
        // 600 frames pass without moving the date.
        Play.Run("key Return");
        Play.Run("key Escape");
        Play.Run("frames 600");
        Assert.True(Play.GameManager.m_kMenuPanel.activeSelf);
        Assert.False(Tools.findGameObjectChild(Play.GameManager.m_kMenuPanel, "BtnResume").activeSelf);
        Assert.Equal(kDate, Timeline.Instance.Time);
    }

    [Fact]
    public void MiddleNotesOfOneDayShowInTurn()
    {
        Play.NewGame();

        // Two notes raised on the same day queue up: the first is shown, and confirming it brings
        // up the second while the game stays paused.
        Play.GameManager.announcPlatform("Handheld", "1", "A handheld is announced");
        Play.GameManager.releasePlatform("Pc", "1", "A PC is released");
        Assert.Equal("A handheld is announced", hud.m_kMiddleNoteText.text);

        Play.Run("key Return");
        Assert.Equal("A PC is released", hud.m_kMiddleNoteText.text);
        Assert.Equal(GameState.Pause, Play.GameManager.GameState);
    }

    [Fact]
    public void PlatformsAndTechnologiesAreAnnouncedAndReleased()
    {
        Play.NewGame();
        // By 2 January 1991 a technology announcement has reached the message log. Later runs stop
        // on a platform announcement, then on its release note on 1 June 1992, and after 31 July
        // 1994 on a discontinuation note.
        runUntil(new DateTime(1991, 1, 2));
        Assert.Contains(GameData.Instance.MessageLog, s => s.Contains(Play.GameManager.Technology.getTechnologyNameByID("Control.2")));

        runUntil(new DateTime(1992, 3, 31));
        runUntilPaused();
        Assert.Equal(Texts.Misc("59"), hud.m_kMiddleNoteTitle.text);
        Assert.Contains(Play.GameManager.Arcade.m_asAnnouncedPlatforms, s => s == "2");

        Play.Run("key Return");
        runUntilPaused();
        Assert.Equal(Texts.Misc("60"), hud.m_kMiddleNoteTitle.text);
        Assert.Equal(new DateTime(1992, 6, 1), Timeline.Instance.Time.Date);

        runUntil(new DateTime(1994, 7, 31));
        runUntilPaused();
        Assert.Equal("Cabinet Blaster is being discontinued", hud.m_kMiddleNoteTitle.text);
    }

    [Fact]
    public void RivalsReleaseGamesAndTheChartsFollowTheYear()
    {
        Play.NewGame();

        runUntil(new DateTime(1991, 1, 2));

        Assert.True(GameData.Instance.EnemyGames.Count > 4);
        Assert.Equal(6, GameData.Instance.ChartsTrophies.Count);
        Assert.NotEqual("-", GameData.Instance.ChartsTrophies[0].GameName);
    }

    [Fact]
    public void AGameInProductionReachesBetaAndRelease()
    {
        Play.NewGame();
        new GameObject("Scripts").AddComponent<Scene>();
        Programmer kProgrammer = new Programmer("Ann Lee", 30, EmployeePosition.Junior, EmployeeContract.Employee, 1000, 3, 3) { InProject = true };
        GameData.Instance.Programmers.Add(kProgrammer);
        // The expected end date is the production start plus productionDays(). Five days before it
        // the game is in beta; two days after it the game is released, its programmer is freed and
        // both events are logged.
        Game kGame = new Game("Space Race") { Stars = new[] { 2, 2 }, BetaTest = 10, MinProgrammer = 1, MaxProgrammer = 5, State = State.Production, StartProductionDate = Timeline.Instance.Time };
        kGame.Programmers.Add(kProgrammer);
        GameData.Instance.Games.Add(kGame);
        DateTime kEnd = kGame.StartProductionDate.AddDays(kGame.productionDays());

        runUntil(kEnd.AddDays(-5));
        Assert.Equal(State.BetaPhase, kGame.State);
        Assert.Contains(GameData.Instance.MessageLog, s => s.Contains("The beta phase of >> Space Race << has started!"));

        runUntil(kEnd.AddDays(2));
        Assert.Equal(State.Released, kGame.State);
        Assert.False(kProgrammer.InProject);
        Assert.Contains(GameData.Instance.MessageLog, s => s.Contains("Space Race: " + Texts.ImportantMessages("60")));
    }

    [Fact]
    public void MenuPausesTheGameAndTheStatusLineTypesItsMessage()
    {
        Play.NewGame();
        Play.GameManager.showMenu(true);
        DateTime kDate = Timeline.Instance.Time;
        Play.Run("frames 120");

        Assert.True(Play.GameManager.m_kMenuPanel.activeSelf);
        Assert.True(GameObject.Find("BtnResume") != null);
        Assert.Equal(kDate, Timeline.Instance.Time);

        // The status line reveals the message from its end. After 3 frames it shows a proper
        // suffix of "Saved!", after 10 more the whole text, and after another 120 frames it is
        // empty again.
        Play.GameManager.StartCoroutine(Play.GameManager.showMenuInfoMessage("Saved!", 1f));
        Play.Run("frames 3");
        string sTyped = Tools.findGameObject<Text>("Status").text;
        Assert.True(sTyped.Length > 0 && sTyped.Length < 6 && "Saved!".EndsWith(sTyped));
        Play.Run("frames 10");
        Assert.Equal("Saved!", Tools.findGameObject<Text>("Status").text);
        Play.Run("frames 120");
        Assert.Equal(string.Empty, Tools.findGameObject<Text>("Status").text);

        // Escape closes the menu, and the clock, frozen while the menu was open, moves again.
        Play.Run("key Escape");
        Assert.False(Play.GameManager.m_kMenuPanel.activeSelf);
        Play.Run("frames 120");
        Assert.True(Timeline.Instance.Time > kDate);
    }

    [Fact]
    public void AnEndlessGameIsSavedAndLoaded()
    {
        Play.NewGame();
        GameData.Instance.CorporateAccount = 123456.78m;
        Play.GameManager.saveGame("Office", "slot1");
        // Save file names carry the slot plus a suffix, so the single match is found by pattern;
        // Substring(2) drops the two-character directory prefix.
        string sPath = Directory.GetFiles(".", "endlessData_slot1_*.gt2s").Single().Substring(2);

        // The info comes back as fields joined by " | ": slot, scene, money as 123,456.78 $, a
        // fourth field compared with itself and so left unchecked, and the date as 01.01.1990.
        string[] asInfo = Play.Run("call GameManager GameManager.getSaveGameInfo " + sPath).Split(" | ");
        Assert.Equal(new[] { "slot1", "Office", "123,456.78 $", asInfo[3], "01.01.1990" }, asInfo);

        GameData.Instance.CorporateAccount = 1m;
        GameData.Instance.CompanyName = "Other";
        // Loading restores the saved money and name over the changed values. A missing file makes
        // loadGame return false.
        Assert.True(Play.GameManager.loadGame(sPath));
        Player.Frame();

        Assert.Equal(123456.78m, GameData.Instance.CorporateAccount);
        Assert.Equal("Acme Games", GameData.Instance.CompanyName);
        Assert.Equal(37, GameData.Instance.HomeItems.Count);
        Assert.Equal("Office", Application.loadedLevelName);
        Assert.False(Play.GameManager.loadGame("missing.gt2s"));

        GameData.Instance.Boxes.Add(new Box { sBoxName = "Bare (PC)", akIncludedProducts = { new Game("No engine") { Engine = null } } });
        Assert.Throws<NullReferenceException>(() => Play.GameManager.saveGame("Office", "slot2"));
    }

    [Fact]
    public void AMissionIsSavedLoadedAndArchived()
    {
        Play.NewGame();
        // The mission file is named after the last argument. Loading it marks game data as mission
        // number 6 and keeps the very MissionData instance passed in.
        Play.GameManager.saveMission(6, "Office", 3, "m1");
        string sPath = Directory.GetFiles(".", "missionData_m1_*.gt2s").Single().Substring(2);
        Assert.Equal("m1", Play.GameManager.getSaveMissionInfo(sPath)[0]);

        MissionData kMission = new MissionData();
        Assert.True(Play.GameManager.loadMission(kMission, sPath));
        Assert.True(GameData.Instance.MISSION);
        Assert.Equal(6, GameData.Instance.MISSION_NUMBER);
        Assert.Equal(2, GameData.Instance.MISSION_TEXT);
        Assert.Same(kMission, GameData.Instance.MISSION_DATA);

        Play.GameManager.archiveMission(3);
        Play.GameManager.archiveMission(8);
        Play.GameManager.archiveMission(7);
        Assert.Equal("3;8", read("missionOverview.gt2s"));

        Play.GameManager.archiveYear(1995);
        Play.GameManager.archiveYear(1993);
        Assert.Equal("1995;0", read("startData.gt2s"));
    }

    static string read(string sFile)
    {
#pragma warning disable SYSLIB0011
        using (FileStream kStream = File.Open(sFile, FileMode.Open))
            return (string)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(kStream);
#pragma warning restore SYSLIB0011
    }

    [Fact]
    public void SystemNamesHotspotsCheatsAndShares()
    {
        Play.NewGame();
        // A platform with no name for system 1 gives an empty string.
        Assert.Equal("Kestrel PC", Play.GameManager.getSystemName(ProductPlatform.PC, 1));
        Assert.Equal(string.Empty, Play.GameManager.getSystemName(ProductPlatform.Browser, 1));

        HighlightMe kHotspot = UnityEngine.Object.FindObjectsOfType<HighlightMe>().Single();
        Button kButton = new GameObject("Button").AddComponent<Button>();
        // Highlighting reaches both HighlightMe hotspots and a plain button created after the
        // scene loaded.
        Play.GameManager.highlightHotspots(true);
        Assert.True(kHotspot.m_kHighlight.activeSelf);
        Assert.True(kButton.highlighted);
        Play.GameManager.highlightHotspots(false);
        Assert.False(kHotspot.m_kHighlight.activeSelf);

        GameData.Instance.BitchPlease = true;
        int nCompanies = GameData.Instance.Companies.Count;
        // Both requests take effect only after a frame has run.
        Play.GameManager.startCheatClearing();
        Play.GameManager.startCreatingShareCo();
        Player.Frame();
        Assert.False(GameData.Instance.BitchPlease);
        Assert.Equal(nCompanies + 1, GameData.Instance.Companies.Count);
    }

    [Fact]
    public void HelpBoxIsShownHiddenAndShownAgain()
    {
        Play.NewGame();
        HelpSystem kHelp = Tools.findGameObject<HelpSystem>("Help");
        RectTransform kBox = GameObject.Find("Hud Canvas/HelpSystemBox").GetComponent<RectTransform>();
        Text kText = GameObject.Find("HelpSystemBox/HelpSystemText").GetComponent<Text>();
        // nTextID picks the shown text, here Texts.HelpSystem("3"). The box sits at y -50 when
        // shown and at -350 when hidden.
        kHelp.nTextID = 3;

        kHelp.onShowHelpSystem();
        Assert.Equal(-50f, kBox.anchoredPosition.y);
        Assert.Equal(Texts.HelpSystem("3"), kText.text);
        Assert.True(Play.GameManager.HelpSystemActive);

        kHelp.onHideHelpSystem();
        Assert.Equal(-350f, kBox.anchoredPosition.y);
        kHelp.onShowHelpSystem();
        Assert.Equal(-50f, kBox.anchoredPosition.y);
        // Showing a box that is already shown toggles it away and clears HelpSystemActive; the
        // next call shows it again.
        kHelp.onShowHelpSystem();
        Assert.Equal(-350f, kBox.anchoredPosition.y);
        Assert.False(Play.GameManager.HelpSystemActive);
        kHelp.onShowHelpSystem();
        Assert.Equal(-50f, kBox.anchoredPosition.y);

        // Free text replaces the table text and resets HelpSystemID to 0.
        kHelp.onShowHelpSystem("Free text");
        Assert.Equal("Free text", kText.text);
        Assert.Equal(0, Play.GameManager.HelpSystemID);
    }
}

/// <summary>Rules under the GameManager's jobs: the tables' look-ups.</summary>
public class GameTableTests : GameTest
{
    public GameTableTests()
    {
        Play.Start();
        Play.NewGame();
    }

    [Fact]
    public void CompositeTechnologyKeyFindsItsFeature()
    {
        // A key joined with + resolves to the feature named after the plus, here Graphic-1.
        NewTechnology kFeature = Play.GameManager.Technology.getTechnologyDataByID("Graphic.1+Graphic-1");

        Assert.Equal("Graphic-1", kFeature.ID);
    }

    [Fact]
    public void PlatformListsClearEvenWhenOneIsMissing()
    {
        PlatformData kPc = Play.GameManager.Pc;
        // The announced list is null while the released list has an entry, and clearLists must
        // still empty the released one.
        kPc.m_asAnnouncedPlatforms = null;
        kPc.m_asReleasedPlatforms.Add("1");

        kPc.clearLists();

        Assert.Empty(kPc.m_asReleasedPlatforms);
    }
}
