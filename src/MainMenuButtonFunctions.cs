using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu's buttons: the game panel of the tutorial, the campaign or the endless game, and
/// the settings of a new endless game (company, logo, start year, difficulty) and its start.
/// </summary>
public class MainMenuButtonFunctions : MonoBehaviour
{
    public enum GameState
    {
        CAMPAIGN_EASY,
        CAMPAIGN_HARD,
        ENDLESS
    }

    /// <summary>The first start year; later ones open up as games reach them (startData.gt2s).</summary>
    public const int FirstStartYear = 1990;

    public GameObject m_kGamePanel;
    public InputField m_kInputCompanyName;
    public Image m_kImgLogo;
    public Text m_kLbStartYear;

    private GameState m_eActiveGameState = GameState.ENDLESS;
    private int m_nLogo = 0;
    private int m_nStartYear = FirstStartYear;
    private Difficulty m_eDifficulty = Difficulty.Easy;

    public GameState ActiveGameState
    {
        get { return m_eActiveGameState; }
    }

    void Awake()
    {
        m_kGamePanel.SetActive(false);
        m_kLbStartYear.text = m_nStartYear.ToString();

        // The options' toggles and the music slider call their handlers when changed.
        MainMenuHelper kHelper = GetComponent<MainMenuHelper>();
        kHelper.m_kMessageSystemAll.onValueChanged.AddListener(bOn => onMessageSystem());
        kHelper.m_kMessageSystemImportantOnly.onValueChanged.AddListener(bOn => onMessageSystem());
        kHelper.m_kHelpSystem.onValueChanged.AddListener(onHelpSystem);
        kHelper.m_kAntiAliasingToggle.onValueChanged.AddListener(onAntiAliasing);
        kHelper.m_kMusicSlider.onValueChanged.AddListener(onMusicVolume);
    }

    /// <summary>The message toggles: "All notifications" stops the game at every message, "Important notifications" alone at the important ones, neither at none.</summary>
    public void onMessageSystem()
    {
        MainMenuHelper kHelper = GetComponent<MainMenuHelper>();
        GameData.Instance.InformationMessageStop = kHelper.m_kMessageSystemAll.isOn ? InformationMessageStop.AfterEveryMessage
            : kHelper.m_kMessageSystemImportantOnly.isOn ? InformationMessageStop.ImportantOnly : InformationMessageStop.None;
    }

    public void onHelpSystem(bool bOn)
    {
        GameData.Instance.HelpSystem = bOn;
    }

    /// <summary>Applied at the next start, as the toggle's caption says.</summary>
    public void onAntiAliasing(bool bOn)
    {
        GameData.Instance.AntiAliasing = bOn;
        PlayerPrefs.SetInt("AntiAliasing", bOn ? 1 : 0);
    }

    public void onMusicVolume(float fVolume)
    {
        Tools.findGameObject<GameManager>("GameManager").Sound.musicVolume(fVolume);
    }

    /// <summary>0 the tutorial, 1 the campaign, 2 the endless game.</summary>
    public void onShowGamePanel(int nGameState)
    {
        m_eActiveGameState = (GameState)nGameState;
        m_kGamePanel.SetActive(true);
        GetComponent<MainMenuHelper>().updateButtonTexts();
    }

    /// <summary>The mission choice, 0 the tutorial, 1 the campaign, with the progress made so far.</summary>
    public void onShowMissionPanel(int nPanel)
    {
        MissionSettingFunctions kMissions = GetComponent<MissionSettingFunctions>();
        kMissions.m_kMainMenuPanel.SetActive(false);
        kMissions.kImgBackground.gameObject.SetActive(true);
        (nPanel == 0 ? kMissions.m_kTutorialSettingsPanel : kMissions.m_kMissionsSettingsPanel).SetActive(true);
        kMissions.checkMissionProgress();
    }

    public void onLogo(int nStep)
    {
        m_nLogo = (m_nLogo + nStep + Defines.GameSettings.LogosCount) % Defines.GameSettings.LogosCount;
        m_kImgLogo.sprite = Tools.loadRessource<Sprite>(Defines.GameSettings.LogoPath + m_nLogo);
    }

    /// <summary>The start year moves by nStep, from the first year up to the highest a game has reached.</summary>
    public void onStartYear(int nStep)
    {
        m_nStartYear = Math.Clamp(m_nStartYear + nStep, FirstStartYear, Math.Max(FirstStartYear, highestYear()));
        m_kLbStartYear.text = m_nStartYear.ToString();
    }

    private static int highestYear()
    {
        if (!File.Exists("startData.gt2s"))
            return FirstStartYear;
        using (FileStream kStream = File.Open("startData.gt2s", FileMode.Open))
            return int.Parse(((string)new BinaryFormatter().Deserialize(kStream)).Split(';')[0]);
    }

    public void onDifficulty(int nDifficulty)
    {
        m_eDifficulty = (Difficulty)nDifficulty;
    }

    /// <summary>
    /// A new endless game: the settings go into GameData and a new Timeline, the start money by
    /// difficulty into the account; then the game is set up and the office opens with the first
    /// releases.
    /// </summary>
    public void onStartNewGame()
    {
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");
        if (m_kInputCompanyName.text.Trim().Length == 0)
        {
            kGameManager.StartCoroutine(kGameManager.showMenuInfoMessage(Texts.Menu("Please enter a company name!")));
            return;
        }

        GameData.Instance.CompanyName = m_kInputCompanyName.text.Trim();
        GameData.Instance.Logo = m_nLogo;
        GameData.Instance.StartDate = m_nStartYear;
        GameData.Instance.Difficulty = m_eDifficulty;
        GameData.Instance.MISSION = false;
        GameData.Instance.MISSION_NUMBER = 0;
        GameData.Instance.MonthInMinus = 0;
        GameData.Instance.GameStarted = true;
        GameData.Instance.EndlessGame = true;
        Timeline.Instance = new Timeline(new DateTime(m_nStartYear, 1, 1));
        GameData.Instance.CorporateAccount = (decimal)(m_eDifficulty == Difficulty.Easy ? Defines.GameSettings.EasyStartMoney : Defines.GameSettings.HardStartMoney);

        kGameManager.initGame();
        m_kGamePanel.SetActive(false);
        kGameManager.hideMenu();
        kGameManager.StartCoroutine(openOffice());
    }

    /// <summary>The office opens; the first releases of the start date are told there, on its HUD.</summary>
    public IEnumerator openOffice()
    {
        Application.LoadLevel("Office");
        yield return null;
        Tools.findGameObject<GameManager>("GameManager").checkForFirstReleases();
    }
}
