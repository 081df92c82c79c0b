/*
 * Exercises the main menu from a fresh start: captions and language, the resolution and currency
 * combo boxes, and the option toggles with their saved values. It also covers the mission list and
 * the tutorial advisers that guide the player over the map and through the advertising agency.
 * Many steps go through Play.Run commands that call, set or load scene objects by name, while
 * others call the found components directly. Results are read back from GameData.Instance or from
 * the live components. startMission is the shared entry for the tutorial tests: it starts a
 * mission from the menu and returns the map guide.
 */
using System.Linq;
using Kender.uGUI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu, the mission choice and the tutorial's guidance.</summary>
public class MenuTests : GameTest
{
    static Text text(string sName)
    {
        // GameObject.Find returns null for an unknown name, so a missing label shows up here as a
        // NullReferenceException.
        return GameObject.Find(sName).GetComponent<Text>();
    }

    [Fact]
    public void MenuCaptionsFollowTheLanguage()
    {
        Play.Start();
        Assert.Equal("Campaign", text("akBtnTexts[1]").text);

        // The combo boxes are filled first. Clicking item 1 of the language box switches to
        // German, and the captions below change without a restart.
        Play.Run("call MainMenuScripts MainMenuHelper.initializeComboxBoxes");
        Play.Run("call m_kLanguageComboBox ComboBox.OnItemClicked 1");

        Assert.Equal(1, GameData.Instance.Language);
        Assert.Equal("Kampagne", text("akBtnTexts[1]").text);
        Assert.Equal("Startjahr", text("m_kLbStartyear").text);
        Assert.Equal("Deutsch", GameObject.Find("m_kLanguageComboBox").GetComponent<ComboBox>().Items[1].Caption);
    }

    [Fact]
    public void ResolutionAndCurrencyChoices()
    {
        Play.Start();
        MainMenuHelper kHelper = Tools.findGameObject<MainMenuHelper>("MainMenuScripts");
        // Called twice. The three-entry check below shows that a second fill does not duplicate
        // the items.
        kHelper.initializeComboxBoxes();
        kHelper.initializeComboxBoxes();
        ComboBox kResolutions = kHelper.m_kResolutionComboBox;

        Assert.Equal(new[] { "1280x720", "1600x900", "1920x1080" }, kResolutions.Items.Select(i => i.Caption));
        // Index 2 (1920x1080) is preselected, while Resolution stays zero until an item is
        // clicked.
        Assert.Equal(2, kResolutions.SelectedIndex);
        Assert.Equal(Vector2.zero, kHelper.Resolution);

        kResolutions.OnItemClicked(0);
        Assert.Equal(new Vector2(1280, 720), kHelper.Resolution);
        Assert.Equal(0, kResolutions.SelectedIndex);

        Assert.Equal(0, kHelper.m_kMonetarySystemComboBox.SelectedIndex);
        kHelper.m_kMonetarySystemComboBox.OnItemClicked(1);
        // Monetary index 1 selects the euro sign.
        Assert.Equal("€", GameData.Instance.Monetary);
    }

    [Theory]
    [InlineData(InformationMessageStop.AfterEveryMessage, true, true)]
    [InlineData(InformationMessageStop.ImportantOnly, false, true)]
    [InlineData(InformationMessageStop.None, false, false)]
    public void OptionTogglesShowTheSavedSettings(InformationMessageStop eStop, bool bAll, bool bImportant)
    {
        // The delegate sets the stored settings that the menu then shows, so each toggle must
        // mirror eStop and the two flags.
        Play.Start(d => { d.InformationMessageStop = eStop; d.HelpSystem = false; d.AntiAliasing = true; });
        MainMenuHelper kHelper = Tools.findGameObject<MainMenuHelper>("MainMenuScripts");

        Assert.Equal(bAll, kHelper.m_kMessageSystemAll.isOn);
        Assert.Equal(bImportant, kHelper.m_kMessageSystemImportantOnly.isOn);
        Assert.False(kHelper.m_kHelpSystem.isOn);
        Assert.True(kHelper.m_kAntiAliasingToggle.isOn);
    }

    [Fact]
    public void OptionTogglesSetTheSettings()
    {
        Play.Start();
        // The message stop is derived from both toggles. All on gives AfterEveryMessage; All off
        // with ImportantOnly still on gives ImportantOnly.
        Play.Run("set m_kMessageSystemAll Toggle.isOn True");
        Assert.Equal(InformationMessageStop.AfterEveryMessage, GameData.Instance.InformationMessageStop);
        Play.Run("set m_kMessageSystemAll Toggle.isOn False");
        Assert.Equal(InformationMessageStop.ImportantOnly, GameData.Instance.InformationMessageStop);
        Play.Run("set m_kMessageSystemImportantOnly Toggle.isOn False");
        Play.Run("set m_kHelpSystem Toggle.isOn False");
        Play.Run("set m_kAntiAliasingToggle Toggle.isOn True");
        Assert.True(GameData.Instance.AntiAliasing);

        // With help and messages turned off, releasing a product must neither open the help box
        // nor pause the timeline.
        Play.NewGame();
        Play.GameManager.releaseProduct(new Game("Space Race"));

        Assert.Null(GameObject.Find("HelpSystemBox"));
        Assert.NotEqual((int)GameSpeed.Pause, Timeline.Instance.Speed);
    }

    [Fact]
    public void MusicVolumeAndAntiAliasingStayForTheNextStart()
    {
        Play.Start();
        // The music slider starts at 0.5.
        Assert.Equal(0.5f, Tools.findGameObject<MainMenuHelper>("MainMenuScripts").m_kMusicSlider.value);
        Play.Run("set m_kMusicSlider Slider.value 0.2");
        Assert.Equal(0.2f, Tools.findGameObject<Sound>("Sound").m_kMusic.volume);
        Play.Run("set m_kAntiAliasingToggle Toggle.isOn True");

        // bKeepFiles keeps the written settings, so the second start must restore the slider, the
        // volume and anti-aliasing. The toggle maps to 4 in QualitySettings.
        Play.Start(bKeepFiles: true);
        MainMenuHelper kHelper = Tools.findGameObject<MainMenuHelper>("MainMenuScripts");
        Assert.Equal(0.2f, kHelper.m_kMusicSlider.value);
        Assert.Equal(0.2f, Tools.findGameObject<Sound>("Sound").m_kMusic.volume);
        Assert.True(kHelper.m_kAntiAliasingToggle.isOn);
        Assert.Equal(4, QualitySettings.antiAliasing);
    }

    static Button[] missionButtons()
    {
        // The array is fetched once and reused after each panel refresh, so a refresh changes
        // these same buttons in place.
        return Tools.findGameObject<MissionSettingFunctions>("MainMenuScripts").m_kMissionButtons;
    }

    [Fact]
    public void MissionListShowsTheProgress()
    {
        Play.Start();
        Play.Run("call MainMenuScripts MainMenuButtonFunctions.onShowMissionPanel 0");
        Button[] akButtons = missionButtons();
        // With no progress file, buttons 0 and 5 are open and buttons 1 and 6 are closed.
        Assert.True(akButtons[0].interactable && akButtons[5].interactable);
        Assert.False(akButtons[1].interactable || akButtons[6].interactable);

        // The progress file is read again each time the panel opens, so writing it between calls
        // changes the buttons. Finished and available missions get different sprites.
        Play.Write("missionOverview.gt2s", "3;7");
        Play.Run("call MainMenuScripts MainMenuButtonFunctions.onShowMissionPanel 1");
        Assert.Equal(Tools.findGameObject<MissionSettingFunctions>("MainMenuScripts").m_kCompletedMission, akButtons[2].image.sprite);
        Assert.Equal(Tools.findGameObject<MissionSettingFunctions>("MainMenuScripts").m_kAvailableMission, akButtons[3].image.sprite);
        Assert.True(akButtons[6].interactable && akButtons[7].interactable);
        Assert.False(akButtons[4].interactable || akButtons[8].interactable);

        Play.Write("missionOverview.gt2s", "5;29");
        Play.Run("call MainMenuScripts MainMenuButtonFunctions.onShowMissionPanel 1");
        // "5;29" is expected to open all of the first thirty buttons.
        Assert.True(akButtons.Take(30).All(b => b.interactable));
    }

    [Fact]
    public void ChosenMissionShowsItsTextsAndBackClearsThem()
    {
        Play.Start();
        Play.Run("call MainMenuScripts MainMenuButtonFunctions.onShowMissionPanel 0");
        Play.Run("call MainMenuScripts MissionSettingFunctions.onMissionSelect 2");

        // Mission data entry 0 is shown split over the header and the title, joined here with ":".
        // Entry 1 is the description.
        Assert.Equal(new MissionData().GetMissionData("2")[0], text("akMissionHeader[1]").text + ":" + text("akMissionTitle[1]").text);
        Assert.Equal(new MissionData().GetMissionData("2")[1], text("akMissionDesc[0]").text);

        Play.Run("call MainMenuScripts MissionSettingFunctions.onBack");
        MissionSettingFunctions kMissions = Tools.findGameObject<MissionSettingFunctions>("MainMenuScripts");
        Assert.Equal(string.Empty, text("akMissionDesc[0]").text);
        Assert.False(kMissions.m_kTutorialSettingsPanel.activeSelf);
        Assert.True(kMissions.m_kMainMenuPanel.activeSelf);

        // After onBack no mission is selected, so starting loads the StartScene and no mission
        // begins.
        Play.Run("call MainMenuScripts MainMenuButtonFunctions.onShowMissionPanel 1");
        Play.Run("call MainMenuScripts MissionSettingFunctions.onStartMission");
        // One frame lets the scene change happen before Application.loadedLevelName is read.
        Play.Run("frames 1");
        Assert.False(GameData.Instance.MISSION);
        Assert.Equal("StartScene", Application.loadedLevelName);
    }

    /// <summary>Starts tutorial mission nMission from the menu and gives the map's guide.</summary>
    static MissionMap startMission(int nMission)
    {
        Play.Start();
        Play.Run("call MainMenuScripts MissionSettingFunctions.onMissionSelect " + nMission);
        Play.Run("call MainMenuScripts MissionSettingFunctions.onStartMission");
        // One frame lets the new scene load, so the Mission object can be found.
        Play.Run("frames 1");
        return Tools.findGameObject<MissionMap>("Mission");
    }

    [Fact]
    public void StartedMissionGuidesOnTheMap()
    {
        MissionMap kGuide = startMission(1);
        Map kMap = Play.GameManager.Map;

        Assert.True(GameData.Instance.MISSION);
        Assert.Equal(1, GameData.Instance.MISSION_NUMBER);
        Assert.Equal("Office", Application.loadedLevelName);
        Assert.True(kMap.visible());
        // Mission 1 opens at adviser text 36 with its voice clip and the first arrow; the
        // university is open and the office blocked.
        Assert.Equal(GameData.Instance.MISSION_DATA.GetAdviserText(36), text("Advice").text);
        Assert.True(kGuide.m_kArrowsStage1[0].activeSelf);
        Assert.False(kMap.bBlockUniversity);
        Assert.True(kMap.bBlockOffice);
        Assert.Equal("Sounds/Voice/36", Tools.findGameObject<Sound>("Sound").m_kVoice.clip.name);
        Assert.True(GameObject.Find("Berater_Ingame").GetComponent<Animation>().IsPlaying("Advisor_idle"));

        // Seven steps take the text from 36 to 43. The loop counter only counts them.
        for (int i = 37; i <= 43; i++)
            kGuide.onNext();
        Assert.Equal(GameData.Instance.MISSION_DATA.GetAdviserText(43), text("Advice").text);
        Assert.True(kGuide.m_kArrowsStage1[1].activeSelf);
        Assert.False(kMap.bBlockOffice);
        Assert.Equal(43, GameData.Instance.MISSION_TEXT);

        // onBack moves one text back, here from 43 to 42.
        kGuide.onBack();
        Assert.Equal(GameData.Instance.MISSION_DATA.GetAdviserText(42), text("Advice").text);

        // A new game outside the mission clears the map blocks.
        Play.NewGame();
        Assert.False(kMap.bBlockLawyer || kMap.bBlockMall || kMap.bBlockAdvert);
    }

    [Theory]
    [InlineData(2, 63)]
    [InlineData(3, 72)]
    [InlineData(4, 114)]
    [InlineData(5, 98)]
    public void EachTutorialMissionOpensItsFirstPlace(int nMission, int nText)
    {
        startMission(nMission);
        Map kMap = Play.GameManager.Map;

        Assert.Equal(GameData.Instance.MISSION_DATA.GetAdviserText(nText), text("Advice").text);
        // Each tutorial unblocks its own place: the bank for mission 2, the lawyer for missions 3
        // and 4, and the mall for mission 5.
        Assert.Equal(nMission == 2, !kMap.bBlockBank);
        Assert.Equal(nMission == 3 || nMission == 4, !kMap.bBlockLawyer);
        Assert.Equal(nMission == 5, !kMap.bBlockMall);
    }

    [Fact]
    public void AdvertisingTutorialRunsToItsEndAndArchivesTheMission()
    {
        MissionMap kGuide = startMission(4);
        // Thirty-five steps back from text 114 reach text 79, where the advertising agency is no
        // longer blocked.
        for (int i = 114; i > 79; i--)
            kGuide.onBack();
        Assert.False(Play.GameManager.Map.bBlockAdvert);
        Assert.Equal(GameData.Instance.MISSION_DATA.GetAdviserText(79), text("Advice").text);
        Play.Run("call Map Map.onPlace AdvertisingAgency");
        MissionAdvert kAdvice = Tools.findGameObject<MissionAdvert>("MissionAdvert");
        Advert kAgency = Tools.findGameObject<Advert>("Scripts");
        Assert.Equal(GameData.Instance.MISSION_DATA.GetAdviserText(80), kAdvice.m_kMissionAdvice.text);
        // During the tutorial, escape stays blocked inside the agency.
        Assert.True(kAgency.bBlockEscape);

        kAdvice.onNext();
        Assert.True(kAdvice.m_kArrowsStage1[0].activeSelf);
        kAgency.onAdvert();
        // Ten frames let the agency's panel change finish before the next arrow is checked.
        Play.Run("frames 10");
        Assert.True(kAdvice.m_kArrowsStage1[2].activeSelf);
        kAgency.onProduct();
        Play.Run("frames 10");
        Assert.Equal(GameData.Instance.MISSION_DATA.GetAdviserText(82), kAdvice.m_kMissionAdvice.text);
        Assert.True(kAgency.bBlockAdvert);

        kAdvice.onNext();
        kAgency.onTradefair();
        Play.Run("frames 10");
        kAdvice.onNext();
        // The last text, 124, turns the next button into Quit.
        Assert.Equal(GameData.Instance.MISSION_DATA.GetAdviserText(124), kAdvice.m_kMissionAdvice.text);
        Assert.Equal(Texts.Menu("Quit"), kAdvice.m_kMissionNextText.text);

        // Reloading the agency must bring back the finished state, with text 124, the Quit caption
        // and the idle adviser.
        Play.Run("load AdvertisingAgency");
        kAdvice = Tools.findGameObject<MissionAdvert>("MissionAdvert");
        Assert.Equal(GameData.Instance.MISSION_DATA.GetAdviserText(124), kAdvice.m_kMissionAdvice.text);
        Assert.Equal(Texts.Menu("Quit"), kAdvice.m_kMissionNextText.text);
        Assert.True(kAdvice.m_kAdviser.GetComponent<Animation>().IsPlaying("Advisor_idle"));
        // Quitting writes the mission progress file and returns to the menu panel.
        kAdvice.onNext();
        Assert.True(System.IO.File.Exists("missionOverview.gt2s"));
        Assert.True(Play.GameManager.m_kMenuPanel.activeSelf);
    }

    [Fact]
    public void MarketAnalysisShowsEachCompanysReputation()
    {
        Play.Start();
        Play.NewGame();
        Play.Run("load AdvertisingAgency");
        // Two reputations 1.0 apart are expected to give fills of 0.625 and 0.125, which are 0.5
        // apart, with the negative one fully red.
        GameData.Instance.Companies[0].Reputation = 0.5f;
        GameData.Instance.Companies[1].Reputation = -0.5f;

        Play.Run("call Scripts Advert.onCompany");

        MarketAnalysisEntry kFirst = GameObject.Find(GameData.Instance.Companies[0].LongName).GetComponent<MarketAnalysisEntry>();
        MarketAnalysisEntry kSecond = GameObject.Find(GameData.Instance.Companies[1].LongName).GetComponent<MarketAnalysisEntry>();
        Assert.Equal(0.625f, kFirst.kImgCompanyPopularity.fillAmount);
        Assert.Equal(0.125f, kSecond.kImgCompanyPopularity.fillAmount);
        Assert.Equal(255f / 255f, kSecond.kImgCompanyPopularity.color.r);
        Assert.True(kFirst.kImgCompanyPopularity.color.r < 1f);
    }
}
