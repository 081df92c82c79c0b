using System;
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/*
 *  Main-Class
 */
public class GameManager : MonoBehaviour {

    private GameState m_eGameState = GameState.Pause;
    private PauseState m_ePauseState;
    public Map m_kMap;

    private Hud m_kHud = null;
    private Scene m_kScene;
    private Sound m_kSound;
    private InputHandler m_kInputHandler;
    private NewTechnologyData m_kTechnology;
    private PlatformData m_kConsole, m_kHandheld, m_kPc, m_kSmartphone, m_kBrowserPlatform, m_kArcade;
    private LicenseManager m_kLicenses;
    private Text m_kStatus;
    private bool m_bStatusFinished;
    private String m_sVersionnumber;
    private int m_nLastSpeed;

    public GameObject m_kMenuPanel;
    public string m_sActiveMusic;

    public bool HelpSystemActive;
    public int HelpSystemID;


    public Hud Hud
    {
        get { return m_kHud; }
        set { m_kHud = value; }
    }

    public Sound Sound
    {
        get { return m_kSound; }
        set { m_kSound = value; }
    }

    public NewTechnologyData Technology
    {
        get { return m_kTechnology; }
    }

    public PlatformData Console
    {
        get { return m_kConsole; }
    }

    public PlatformData HandHeld
    {
        get { return m_kHandheld; }
    }

    public PlatformData Pc
    {
        get { return m_kPc; }
    }

    public PlatformData Smartphone
    {
        get { return m_kSmartphone; }
    }

    public PlatformData BrowserPlatform
    {
        get { return m_kBrowserPlatform; }
    }

    public PlatformData Arcade
    {
        get { return m_kArcade; }
    }

    public GameState GameState
    {
        get { return m_eGameState; }
    }

    public Scene Scene
    {
        get { return m_kScene; }
        set { m_kScene = value; }
    }

    public InputHandler InputHandler
    {
        get { return m_kInputHandler; }
        set { m_kInputHandler = value; }
    }

    public LicenseManager Licenses
    {
        get { return m_kLicenses; }
    }

    public Map Map
    {
        get { return m_kMap; }
    }

    public string VERSION
    {
        get { return m_sVersionnumber; }
    }

    public int HUDLastState
    {
        get { return m_nLastSpeed; }
        set { m_nLastSpeed = value; }
    }

	public void Awake ()
    {
        m_sVersionnumber = "1.1.0";
        m_nLastSpeed = (int)GameSpeed.Normal;

        DontDestroyOnLoad(gameObject);
        initialize();

        m_bStatusFinished = true;
        m_sActiveMusic = string.Empty;

        Application.targetFrameRate = 60;

        if (!Defines.LINUX)
        {
            if (GameData.Instance.AntiAliasing)
            {
                QualitySettings.antiAliasing = 4;

            }
            else
            {
                QualitySettings.antiAliasing = 0;
            }
        }
        else
        {
            QualitySettings.antiAliasing = 0;
        }

        if (Defines.MOBILE)
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

        if(Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic != "Menu-Music" || !Tools.findGameObject<GameManager>("GameManager").Sound.isSoundPlaying())
        {
            Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic = "Menu-Music";
            StartCoroutine(Tools.findGameObject<GameManager>("GameManager").Sound.playMusic("Menu-Music", true, GameData.Instance.MusicVolume));
        }

        HelpSystemActive = false;
        HelpSystemID = 0;
	}

	public void Update ()
    {
        if (Application.loadedLevelName == "StartScene")
            return;

        if (m_eGameState != GameState.Running && m_ePauseState == PauseState.Message)
        {
            if (Input.anyKeyDown)
                resume();

            return;
        }
        else if (m_eGameState != GameState.Running && m_ePauseState != PauseState.Message)
        {
            m_kInputHandler.updateKeyboard();

            return;
        }

        m_kInputHandler.update(Time.deltaTime);

        if (m_kMap.visible())
            return;

        Timeline.Instance.update(Time.deltaTime);

        for (int i = 0; i < GameData.Instance.Engines.Count; i++)
            GameData.Instance.Engines[i].update();

        for (int i = 0; i < GameData.Instance.Games.Count; i++)
            GameData.Instance.Games[i].update();
	}

    void initialize()
    {
        m_kInputHandler = new InputHandler(this);

        m_kSound = Tools.findGameObject<Sound>("Sound");

        m_kSound.musicVolume(PlayerPrefs.GetFloat("MusicVolume", 0.5f));
    }


    /*               --------------- Core - Methods -------              */

    // start a new game -> set the values to their default states and load the tables
    public void initGame()
    {
        #region Home Inventory
        //  ***********    Home Objects   ***********
        for (int i = 0; i < GameData.Instance.HomeInventory.Length; i++)
        {
            GameData.Instance.HomeInventory[i] = false;
        }

        GameData.Instance.HomeItems.Clear();
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Carpet, 1, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Carpet, 2, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CeilingLamp, 1, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CeilingLamp, 2, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CoffeeTable, 1, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CoffeeTable, 2, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CoffeeTable, 3, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CoffeeTable, 4, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CoffeeTable, 5, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CoffeeTable, 6, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Couch, 1, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Couch, 2, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Couch, 3, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Couch, 4, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Couch, 5, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Cupboard, 1, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Cupboard, 2, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.ElectricalSupplies, 1, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.ElectricalSupplies, 2, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.ElectricalSupplies, 3, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.ElectricalSupplies, 4, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.ElectricalSupplies, 5, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Picture, 1, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Picture, 2, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Plant, 1, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Plant, 2, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Sideboard, 1, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Sideboard, 2, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Sideboard, 3, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.StandardLamp, 1, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.StandardLamp, 2, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.TV, 1, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.TV, 2, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.TV, 3, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Car, 1, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Car, 2, false));
        GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Car, 3, false));
        #endregion

        //  ***********   New Technologies & Platforms   ***********
        Parser kNewTechnology = new Parser((TextAsset)Resources.Load("Localization/NewTechnologies/Technologies", typeof(TextAsset)), Defines.Technologies.LocalizationColumns);
        Parser kNewBrowser = new Parser((TextAsset)Resources.Load("Data/NewTechnologies/Browser", typeof(TextAsset)), Defines.Technologies.DataColumns);
        Parser kNewControls = new Parser((TextAsset)Resources.Load("Data/NewTechnologies/Controls", typeof(TextAsset)), Defines.Technologies.DataColumns);
        Parser kNewGraphic = new Parser((TextAsset)Resources.Load("Data/NewTechnologies/Graphics", typeof(TextAsset)), Defines.Technologies.DataColumns);
        Parser kNewMisc = new Parser((TextAsset)Resources.Load("Data/NewTechnologies/Misc", typeof(TextAsset)), Defines.Technologies.DataColumns);
        Parser kNewMultiplayer = new Parser((TextAsset)Resources.Load("Data/NewTechnologies/Multiplayer", typeof(TextAsset)), Defines.Technologies.DataColumns);
        Parser kNewSound = new Parser((TextAsset)Resources.Load("Data/NewTechnologies/Sound", typeof(TextAsset)), Defines.Technologies.DataColumns);
        m_kTechnology = new NewTechnologyData(kNewTechnology, kNewBrowser, kNewControls, kNewGraphic, kNewMisc, kNewMultiplayer, kNewSound);

        //  ***********   Platforms   ***********
        m_kPc = new PlatformData("Data/Platforms/Pc", "Localization/Platforms/Pc");
        m_kSmartphone = new PlatformData("Data/Platforms/Smartphone", "Localization/Platforms/Smartphone");
        m_kHandheld = new PlatformData("Data/Platforms/Handheld", "Localization/Platforms/Handheld");
        m_kConsole = new PlatformData("Data/Platforms/Console", "Localization/Platforms/Console");
        m_kBrowserPlatform = new PlatformData("Data/Platforms/Browser", "Localization/Platforms/Browser");
        m_kArcade = new PlatformData("Data/Platforms/Arcade", "Localization/Platforms/Arcade");

        //  ***********   Licenses   ***********
        m_kLicenses = new LicenseManager("Data/Games/Licenses", "Localization/Games/Licenses");

        m_kPc.clearLists();
        m_kSmartphone.clearLists();
        m_kHandheld.clearLists();
        m_kConsole.clearLists();
        m_kArcade.clearLists();

        //  ***********   Game - Data   ***********
        GameData.Instance.Researched.Clear();
        GameData.Instance.Boxes.Clear();
        GameData.Instance.Companies.Clear();
        GameData.Instance.Contracts.Clear();
        GameData.Instance.PublicEngines.Clear();
        GameData.Instance.MessageLog.Clear();
        GameData.Instance.EnemyGames.Clear();
        GameData.Instance.ChartsTrophies.Clear();
        GameData.Instance.Programmers.Clear();
        GameData.Instance.GraphicArtists.Clear();
        GameData.Instance.SoundDesigner.Clear();
        GameData.Instance.Seminar.Clear();
        GameData.Instance.Games.Clear();
        GameData.Instance.Engines.Clear();
        GameData.Instance.EnginesInDevelopment.Clear();
        GameData.Instance.MarketingOptions.Clear();
        GameData.Instance.AddOns.Clear();
        GameData.Instance.Tradefair.Clear();
        
        GameData.Instance.BalanceSheets.Clear();
        GameData.Instance.BalanceSheets.Add(new BalanceSheet(Timeline.Instance.Month, Timeline.Instance.Year));

        GameData.Instance.AvailableProgrammer.Clear();
        GameData.Instance.AvailableGraphicArtists.Clear();
        GameData.Instance.AvailableSoundDesigner.Clear();

        GameData.Instance.AdditionalAvailableProgrammer.Clear();
        GameData.Instance.AdditionalAvailableGraphicArtists.Clear();
        GameData.Instance.AdditionalAvailableSoundDesigner.Clear();

        GameData.Instance.initEmployee(false, 18);
        GameData.Instance.initEmployee(true, 27);

        //  ***********   Player - Settings   ***********
        GameData.Instance.Financials.Clear();
        GameData.Instance.BankBookMoney = 0;
        GameData.Instance.BankBookRent = 0;
        GameData.Instance.WorkingType = 0;
        GameData.Instance.WorkingHours = 8;
        GameData.Instance.Holidays = 25;
        GameData.Instance.WorkingBonus1 = false;
        GameData.Instance.WorkingBonus2 = false;
        GameData.Instance.WorkingBonus3 = false;
        GameData.Instance.AmountOfCredits = 0;
        GameData.Instance.AmountOfInvestments = 0;

        if (GameData.Instance.Difficulty == Difficulty.Easy)
            GameData.Instance.Reputation = 75.0F / 100.0F;
        else
            GameData.Instance.Reputation = 50.0F / 100.0F;

        GameData.Instance.PrivateSalaryLastChange = Timeline.Instance.Time.AddMonths(-1).Year.ToString() + "." + Timeline.Instance.Time.AddMonths(-1).Month.ToString();
        GameData.Instance.PrivateSalary = 1000;
        GameData.Instance.PrivateMoney = 0;
        GameData.Instance.PrivateMoneyInCompany = 0;

        GameData.Instance.Mafia = false;

        GameData.Instance.PercentageOnlineShop = 100.0F / 100.0F;
        GameData.Instance.PercentageServer = 100.0F / 100.0F;
        GameData.Instance.PercentageAntiVirus = 100.0F / 100.0F;

        GameData.Instance.BitchPlease = false;
        GameData.Instance.BitchPleased = 0;
        GameData.Instance.Cheater = false;
        GameData.Instance.Micha = false;

        GameData.Instance.WaitForMissionEnd = false;

        GameData.Instance.ShareRandom = UnityEngine.Random.Range(-0.15f, 0.15f);

        GameData.Instance.PublicCompany = false;
        GameData.Instance.LargeOffice = false;

        GameData.Instance.PR = null;
        GameData.Instance.PRID = -1;

        // The map is kept from game to game: a new game opens every place that a tutorial blocked
        m_kMap.bBlockAdvert = m_kMap.bBlockBank = m_kMap.bBlockHome = m_kMap.bBlockLawyer = m_kMap.bBlockMall = m_kMap.bBlockOffice = false;
        m_kMap.bBlockOffice2 = m_kMap.bBlockProduction = m_kMap.bBlockRecovery = m_kMap.bBlockTradefair = m_kMap.bBlockUniversity = false;

        //  ***********   Monthly - Update   ***********
        GameData.Instance.initCompanies();
        GameData.Instance.initEnemies();
        GameData.Instance.initShares();
        GameData.Instance.initContracts();
        GameData.Instance.initEngines();
        GameData.Instance.initLicenses();
    }

    public void newMonth()
    {
        if (Mathf.Approximately((float)GameData.Instance.CorporateAccount, 0.0f) || (float)GameData.Instance.CorporateAccount < 0)
        {
            GameData.Instance.MonthInMinus++;

            if (GameData.Instance.MonthInMinus == 1)
            {
                FindObjectOfType<Hud>().showNote(Regex.Replace(Texts.Misc("161"),
                    "%X", (6f - ((int)GameData.Instance.Difficulty * 2f))-1 == 1 ? "1 " + Texts.Advert("month") : (6f - ((int)GameData.Instance.Difficulty * 2f)-1).ToString() + " " + Texts.Advert("months")));
            }
            else if (GameData.Instance.MonthInMinus >= 6 - ((int)GameData.Instance.Difficulty * 2f))
            {
                // LOSE SCREEN
                Tools.findGameObject<GameManager>("GameManager").SET_STEAM_ACHIEVEMENT("STEAM_ACHIEVEMENT_LOSER_1");

                StartCoroutine(FindObjectOfType<Hud>().showMiddleNote(MiddleNodeType.GameLose, Texts.Misc("158"),
                            Regex.Replace(Texts.Misc("162"),
                            "%X", (GameData.Instance.MonthInMinus - 1 == 1 ? "1 " + Texts.Advert("month") : (GameData.Instance.MonthInMinus-1).ToString() + " " + Texts.Advert("months"))), string.Empty, string.Empty));

                GameData.Instance.MISSION = true;
                GameData.Instance.MISSION_FAILED = true;
                GameData.Instance.MISSION_NUMBER = 0;
                GameData.Instance.MISSION_TEXT = 0;
                GameData.Instance.MISSION_DATA = null;

                // ARCHIVE YEAR #######################
                archiveYear(Timeline.Instance.Year);
                // #######################

                // NUMBER OF PLAYS
                string t_sInput = Timeline.Instance.Year.ToString() + ";0";
                int t_nInput = 0;

                BinaryFormatter bf = new BinaryFormatter();
                if (!Defines.MAC_GAME_STORE && !Defines.MOBILE)
                {
                    // STANDALONE

                    if (File.Exists("startData.gt2s"))
                    {
                        FileStream t_kFileStreamR = File.Open("startData.gt2s", FileMode.Open);

                        try
                        {
                            t_sInput = (string)bf.Deserialize(t_kFileStreamR);
                            t_nInput = int.Parse(t_sInput.Split(';')[1]);
                            t_nInput++;
                        }
                        catch
                        {
                           
                        }

                        t_kFileStreamR.Close();

                        File.Delete("startData.gt2s");
                    }

                    FileStream t_kFileStream = File.Open("startData.gt2s", FileMode.Create);
                    bf.Serialize(t_kFileStream, t_sInput.Split(';')[0] + ";" + t_nInput.ToString());
                    t_kFileStream.Close();
                }
                else if (Defines.MOBILE)
                {
                    if (File.Exists(Application.persistentDataPath + "/Game Tycoon 2/startData.gt2s"))
                    {
                        FileStream t_kFileStreamR = File.Open(Application.persistentDataPath + "/Game Tycoon 2/startData.gt2s", FileMode.Open);

                        try
                        {
                            t_sInput = (string)bf.Deserialize(t_kFileStreamR);
                            t_nInput = int.Parse(t_sInput.Split(';')[1]);
                            t_nInput++;
                        }
                        catch
                        {
                        }

                        t_kFileStreamR.Close();

                        File.Delete(Application.persistentDataPath + "/Game Tycoon 2/startData.gt2s");
                    }

                    FileStream t_kFileStream = File.Open(Application.persistentDataPath + "/Game Tycoon 2/startData.gt2s", FileMode.Create);
                    bf.Serialize(t_kFileStream, t_sInput.Split(';')[0] + ";" + t_nInput.ToString());
                    t_kFileStream.Close();
                }
                else
                {
                    // MAC
                    if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Game Tycoon 2/startData.gt2s"))
                    {
                        FileStream t_kFileStreamR = File.Open(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Game Tycoon 2/startData.gt2s", FileMode.Open);

                        try
                        {
                            t_sInput = (string)bf.Deserialize(t_kFileStreamR);
                            t_nInput = int.Parse(t_sInput.Split(';')[1]);
                            t_nInput++;
                        }
                        catch
                        {
                        }

                        t_kFileStreamR.Close();

                        File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Game Tycoon 2/startData.gt2s");
                    }

                    FileStream t_kFileStream = File.Open(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Game Tycoon 2/startData.gt2s", FileMode.Create);
                    bf.Serialize(t_kFileStream, t_sInput.Split(';')[0] + ";" + t_nInput.ToString());
                    t_kFileStream.Close();
                }

                if (t_nInput >= 10)
                {
                    // LOSE 2
                    Tools.findGameObject<GameManager>("GameManager").SET_STEAM_ACHIEVEMENT("STEAM_ACHIEVEMENT_LOSER_2");
                }
            }
        }
        else
        {
            GameData.Instance.MonthInMinus = 0;
        }

        // New Month - calculation of money stuff etc

        GameData.Instance.calculateMonthlyMarketing();

        Timeline.Instance.update(Time.deltaTime);

        FindObjectOfType<Hud>().updateNotePanel();

        Timeline.Instance.checkFinancials();

        Timeline.Instance.addRent();

        GameData.Instance.calculateMonthlyIncome();
        GameData.Instance.calculateMonthlyPayments();
        GameData.Instance.calculateMonthlyCosts();
        GameData.Instance.calculateMonthlyShares();

        FindObjectOfType<Hud>().changeReputationRelative(-1);

        if (GameData.Instance.Companies.Count != 0)
            foreach (Company company in GameData.Instance.Companies)
                if (company.IsEnemy)
                    if (!company.monthlyUpdate())
                        break;

        GameData.Instance.BalanceSheets.Add(new BalanceSheet(Timeline.Instance.Month, Timeline.Instance.Year));
    }

    public IEnumerator monthlyUpdate1()
    {
        m_kPc.newReleases();
        m_kConsole.newReleases();
        m_kHandheld.newReleases();
        m_kSmartphone.newReleases();
        m_kArcade.newReleases();

        m_kPc.newAnnouncements();
        m_kConsole.newAnnouncements();
        m_kHandheld.newAnnouncements();
        m_kSmartphone.newAnnouncements();
        m_kArcade.newAnnouncements();

        m_kPc.newDisappearance();
        m_kConsole.newDisappearance();
        m_kHandheld.newDisappearance();
        m_kSmartphone.newDisappearance();
        m_kArcade.newDisappearance();

        yield return new WaitForEndOfFrame();
    }

    public IEnumerator monthlyUpdate2()
    {
        m_kTechnology.newReleases(FeatureTechnology.Browser);
        m_kTechnology.newReleases(FeatureTechnology.Controls);
        m_kTechnology.newReleases(FeatureTechnology.Graphic);
        m_kTechnology.newReleases(FeatureTechnology.Misc);
        m_kTechnology.newReleases(FeatureTechnology.Multiplayer);
        m_kTechnology.newReleases(FeatureTechnology.Sound);

        yield return new WaitForEndOfFrame();
    }

    public IEnumerator monthlyUpdate3()
    {
        GameData.Instance.AvailableProgrammer.Clear();
        GameData.Instance.AvailableGraphicArtists.Clear();
        GameData.Instance.AvailableSoundDesigner.Clear();

        GameData.Instance.AdditionalAvailableProgrammer.Clear();
        GameData.Instance.AdditionalAvailableGraphicArtists.Clear();
        GameData.Instance.AdditionalAvailableSoundDesigner.Clear();

        GameData.Instance.initEmployee(false, 18);
        GameData.Instance.initEmployee(true, 27);

        GameData.Instance.calculateMonthlyEmployeeHappiness();
        GameData.Instance.calculateMonthlyEmployeeAge();

        yield return new WaitForEndOfFrame();
    }

    public void monthlyUpdate4()
    {
        // only unsigned contracts are removed, signed contracts are kept
        List<Contract> t_kSignedContracts = new List<Contract>();
        foreach (Contract t_kContract in GameData.Instance.Contracts)
        {
            if (t_kContract.bSigned)
            {
                t_kSignedContracts.Add(t_kContract);
            }
        }
        GameData.Instance.Contracts.Clear();
        foreach (Contract t_kSignedContract in t_kSignedContracts)
        {
            GameData.Instance.Contracts.Add(t_kSignedContract);
        }
        GameData.Instance.initContracts();
        t_kSignedContracts.Clear();
    }

    public IEnumerator monthlyUpdate5()
    {
        GameData.Instance.calculateMonthlyServer();
        GameData.Instance.calculateMonthlyEnemies();

        yield return new WaitForEndOfFrame();
    }
    public void checkForFirstReleases()
    {
        m_kTechnology.newReleases(FeatureTechnology.Browser);
        m_kTechnology.newReleases(FeatureTechnology.Controls);
        m_kTechnology.newReleases(FeatureTechnology.Graphic);
        m_kTechnology.newReleases(FeatureTechnology.Misc);
        m_kTechnology.newReleases(FeatureTechnology.Multiplayer);
        m_kTechnology.newReleases(FeatureTechnology.Sound);

        m_kPc.newReleases();
        m_kConsole.newReleases();
        m_kHandheld.newReleases();
        m_kSmartphone.newReleases();
        m_kArcade.newReleases();
    }

    /*               --------------- Menu - Methods -------              */
    public void state(GameState eGameState, PauseState ePauseState)
    {
        m_eGameState = eGameState;
        m_ePauseState = ePauseState;
    }

    public void releaseProductInBetaPhase(Product kProduct)
    {
        Tools.findGameObject<Hud>("Hud").showNote(Texts.ImportantMessages("61"));

        if (GameData.Instance.InformationMessageStop == InformationMessageStop.AfterEveryMessage ||
            GameData.Instance.InformationMessageStop == InformationMessageStop.ImportantOnly)
            Timeline.Instance.Speed = (int)GameSpeed.Pause;
    }

    public void releaseProduct(Product kProduct)
    {
        if (kProduct.GetType() == typeof(Game))
        {
            Tools.findGameObject<Hud>("Hud").showNote(kProduct.Name + ": " + Texts.ImportantMessages("60"));
        }
        else
        {
    	    string t_sMessage = Texts.ImportantMessages("67");
            t_sMessage = Regex.Replace(t_sMessage, "%X", " >> " + kProduct.Name + " << ");
            Tools.findGameObject<Hud>("Hud").showNote(t_sMessage);
        }

        if (m_kScene.GetType() == typeof(DeveloperOffice))
        {
            DeveloperOffice t_kDeveloperOffice = (DeveloperOffice)m_kScene;
            t_kDeveloperOffice.releaseProduct();
        }

        if (GameData.Instance.InformationMessageStop == InformationMessageStop.AfterEveryMessage ||
            GameData.Instance.InformationMessageStop == InformationMessageStop.ImportantOnly)
            Timeline.Instance.Speed = (int)GameSpeed.Pause;
    }

    public void startBetaPhase(Game kGame)
    {
  	    string t_sMessage = Texts.ImportantMessages("59");
        t_sMessage = Regex.Replace(t_sMessage, "%X", " >> " + kGame.Name + " << ");
        Tools.findGameObject<Hud>("Hud").showNote(t_sMessage);

        if (GameData.Instance.InformationMessageStop == InformationMessageStop.AfterEveryMessage ||
            GameData.Instance.InformationMessageStop == InformationMessageStop.ImportantOnly)
            Timeline.Instance.Speed = (int)GameSpeed.Pause;

        if (m_kScene.GetType() == typeof(DeveloperOffice))
        {
            DeveloperOffice t_kDeveloperOffice = (DeveloperOffice)m_kScene;
            t_kDeveloperOffice.startBeta();
        }

        return;
    }

    public void announcPlatform(String sPlatform, String sSystem, String sSystemText)
    {
        if (sPlatform == String.Empty || sSystem == String.Empty || sSystemText == String.Empty)
            return;

        StartCoroutine(Hud.showMiddleNote(MiddleNodeType.SystemAnnouncment, Texts.Misc("59"),
            sSystemText, "Textures/Systems/Announcement/" + sSystem, string.Empty, 0));
    }

    public void releasePlatform(String sPlatform, String sSystem, String sSystemText)
    {
        if (sPlatform == String.Empty || sSystem == String.Empty || sSystemText == String.Empty)
            return;

        StartCoroutine(Hud.showMiddleNote(MiddleNodeType.SystemRelease, Texts.Misc("60"), sSystemText,
            "Textures/Systems/Announcement/" + sSystem, "Textures/Systems/Release/" + sSystem, 0));
    }

    public void releaseTechnology(String sTechnology)
    {
        Tools.findGameObject<Hud>("Hud").showNote(Regex.Replace(Texts.ImportantMessages("68"), "%X", sTechnology));
    }

    public void showMenu(bool bShowResumeButton)
    {
        pause();

        if (m_sActiveMusic != "Menu-Music" || !Sound.isSoundPlaying())
        {
            m_sActiveMusic = "Menu-Music";
            StartCoroutine(Sound.playMusic("Menu-Music", true, GameData.Instance.MusicVolume));
        }

        m_kMenuPanel.SetActive(true);
        Tools.findGameObjectChild(m_kMenuPanel, "BtnResume").gameObject.SetActive(bShowResumeButton);

        if (GameData.Instance.MISSION)
        {
            if(GameData.Instance.MISSION_FAILED)
                return;

            if (GameData.Instance.MISSION_NUMBER <= 5)
                Tools.findGameObject<MainMenuButtonFunctions>("MainMenuScripts").onShowGamePanel(0);
            else
                Tools.findGameObject<MainMenuButtonFunctions>("MainMenuScripts").onShowGamePanel(1);
        }
        else
        {
            Tools.findGameObject<MainMenuButtonFunctions>("MainMenuScripts").onShowGamePanel(2);
        }


        m_kStatus = Tools.findGameObject<Text>("Status");
    }

    public void hideMenu()
    {
        resume();
        if (m_sActiveMusic != string.Empty)
            StartCoroutine(Sound.playMusic(m_sActiveMusic, true, GameData.Instance.MusicVolume));

        m_kMenuPanel.SetActive(false);
    }

    public void resume()
    {
        if(m_kStatus != null)
            m_kStatus.text = string.Empty;

        state(GameState.Running, PauseState.None);
    }

    public void pause()
    {
        Sound.stopVoice();

        if (GameData.Instance.MISSION)
        {
            try
            {
                Animation t_kBerater_Animation = Tools.findGameObject<Component>("Berater_Ingame").GetComponent<Animation>();
                t_kBerater_Animation.CrossFade("Advisor_idle");
                t_kBerater_Animation.wrapMode = WrapMode.Loop;
            }
            catch
            {

            }

        }

        state(GameState.Pause, PauseState.Menu);
    }

    void OnLevelWasLoaded(int nLevel)
    {
        m_kInputHandler.InputMouse.reset();

        m_kMenuPanel = GameObject.Find("Menu Canvas").transform.FindChild("Main Menu Panel").gameObject;

        m_kHud = Tools.findGameObject<Hud>("Hud");
    }

    /*              --------------- Save Game System -------              */

    // scene that is active when the game is saved, savegame path/name
    public void saveGame(string sActiveScene, string sName, bool bOldSaveGame = false)
    {
        BinaryFormatter bf = new BinaryFormatter();

        DateTime t_kDateTime = DateTime.Now;
        string t_sPath = "endlessData_" + sName + "_" + t_kDateTime.Hour.ToString("00") + "-" + t_kDateTime.Minute.ToString("00") + "-" + t_kDateTime.Second.ToString("00") + "-" + t_kDateTime.Day.ToString("00") + "-" + t_kDateTime.Month.ToString("00") + "-" + t_kDateTime.Year + ".gt2s";

        if (bOldSaveGame)
        {
            File.Delete(sName);

            if (Defines.MAC || Defines.LINUX || Defines.MOBILE)
            {
                t_sPath = sName.Split('/')[sName.Split('/').Length - 1].Split('_')[sName.Split('/')[sName.Split('/').Length - 1].Split('_').Length - 3] + "_" +
                    sName.Split('/')[sName.Split('/').Length - 1].Split('_')[sName.Split('/')[sName.Split('/').Length - 1].Split('_').Length - 2] + "_" + t_kDateTime.Hour.ToString("00") + "-" +
                    t_kDateTime.Minute.ToString("00") + "-" + t_kDateTime.Second.ToString("00") + "-" + t_kDateTime.Day.ToString("00") + "-" + t_kDateTime.Month.ToString("00") + "-" +
                    t_kDateTime.Year + ".gt2s"; ;
            }
            else
            {
                t_sPath = sName.Split('\\')[sName.Split('\\').Length - 1].Split('_')[sName.Split('\\')[sName.Split('\\').Length - 1].Split('_').Length - 3] + "_" +
                    sName.Split('\\')[sName.Split('\\').Length - 1].Split('_')[sName.Split('\\')[sName.Split('\\').Length - 1].Split('_').Length - 2] + "_" + t_kDateTime.Hour.ToString("00") + "-" +
                    t_kDateTime.Minute.ToString("00") + "-" + t_kDateTime.Second.ToString("00") + "-" + t_kDateTime.Day.ToString("00") + "-" + t_kDateTime.Month.ToString("00") + "-" +
                    t_kDateTime.Year + ".gt2s";
            }
        }

        FileStream t_kFileStream = null;
        if (!Defines.MAC_GAME_STORE && !Defines.MOBILE)
            t_kFileStream = File.Open(t_sPath, FileMode.Create);
        else if (Defines.MOBILE)
        {
            t_kFileStream = File.Open(Application.persistentDataPath + "/Game Tycoon 2/" + t_sPath, FileMode.Create);
        }
        else
            t_kFileStream = File.Open(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Game Tycoon 2/" + t_sPath, FileMode.Create);

        SaveData_Endless t_kSaveData = new SaveData_Endless();

        t_kSaveData.SAVE_VERSION = VERSION;
        t_kSaveData.SAVE_StartDate = GameData.Instance.StartDate;
        t_kSaveData.SAVE_MonthInMinus = GameData.Instance.MonthInMinus;
        t_kSaveData.SAVE_ActiveScene = sActiveScene;
        t_kSaveData.SAVE_Date = new SaveData_DateTime(Timeline.Instance.Time);
        // NUMBER OF PLAYS
        archiveYear(Timeline.Instance.Year);
        // ############
        t_kSaveData.SAVE_CompanyName = GameData.Instance.CompanyName;
        t_kSaveData.SAVE_CompanyLogo = GameData.Instance.Logo;
        t_kSaveData.SAVE_Money = GameData.Instance.CorporateAccount;
        t_kSaveData.SAVE_EnemyGames = GameData.Instance.EnemyGames;
        t_kSaveData.SAVE_ChartsTrophies = GameData.Instance.ChartsTrophies;
        t_kSaveData.SAVE_BalanceSheets = GameData.Instance.BalanceSheets;
        t_kSaveData.SAVE_Reputation = GameData.Instance.Reputation;
        t_kSaveData.SAVE_Difficulty = GameData.Instance.Difficulty;

        List<SaveData_Engine> t_kSaveData_Engine_List = new List<SaveData_Engine>();
        List<SaveData_Game> t_kSaveData_Game_List = new List<SaveData_Game>();
        List<SaveData_Engine> t_kSaveData_EngineInDevelopment_List = new List<SaveData_Engine>();

        foreach (Engine t_kEngine in GameData.Instance.Engines)
        {
            SaveData_Engine t_kSaveData_Engine = new SaveData_Engine(t_kEngine);
            t_kSaveData_Engine_List.Add(t_kSaveData_Engine);
        }
        t_kSaveData.SAVE_Engines = t_kSaveData_Engine_List;

        foreach (Game t_kGame in GameData.Instance.Games)
        {
            SaveData_Game t_kSaveData_Game = new SaveData_Game(t_kGame);
            t_kSaveData_Game_List.Add(t_kSaveData_Game);
        }
        t_kSaveData.SAVE_Games = t_kSaveData_Game_List;

        foreach (Engine t_kEngine in GameData.Instance.EnginesInDevelopment)
        {
            SaveData_Engine t_kSaveData_Engine = new SaveData_Engine(t_kEngine);
            t_kSaveData_EngineInDevelopment_List.Add(t_kSaveData_Engine);
        }
        t_kSaveData.SAVE_EnginesInDevelopment = t_kSaveData_EngineInDevelopment_List;

        t_kSaveData.SAVE_Programmer = GameData.Instance.Programmers;
        t_kSaveData.SAVE_Artist = GameData.Instance.GraphicArtists;
        t_kSaveData.SAVE_SoundDesginer = GameData.Instance.SoundDesigner;
        t_kSaveData.SAVE_Seminar_STRING = new List<String>();
        t_kSaveData.SAVE_Seminar_EMPLOYEE = new List<Employee>();
        foreach (KeyValuePair<string, Employee> t_kSeminar in GameData.Instance.Seminar)
        {
            t_kSaveData.SAVE_Seminar_STRING.Add(t_kSeminar.Key); 
            t_kSaveData.SAVE_Seminar_EMPLOYEE.Add(t_kSeminar.Value);
        }
        t_kSaveData.SAVE_PC_Announcments = m_kPc.m_asAnnouncedPlatforms;
        t_kSaveData.SAVE_PC_Release = m_kPc.m_asReleasedPlatforms;
        t_kSaveData.SAVE_Console_Announcments = m_kConsole.m_asAnnouncedPlatforms;
        t_kSaveData.SAVE_Console_Release = m_kConsole.m_asReleasedPlatforms;
        t_kSaveData.SAVE_Handheld_Announcments = m_kHandheld.m_asAnnouncedPlatforms;
        t_kSaveData.SAVE_Handheld_Release = m_kHandheld.m_asReleasedPlatforms;
        t_kSaveData.SAVE_Smartphone_Announcments = m_kSmartphone.m_asAnnouncedPlatforms;
        t_kSaveData.SAVE_Smartphone_Release = m_kSmartphone.m_asReleasedPlatforms;
        t_kSaveData.SAVE_Arcade_Announcments = m_kArcade.m_asAnnouncedPlatforms;
        t_kSaveData.SAVE_Arcade_Release = m_kArcade.m_asReleasedPlatforms;
        t_kSaveData.SAVE_Researched = GameData.Instance.Researched;

        t_kSaveData.SAVE_Financials = GameData.Instance.Financials;
        t_kSaveData.SAVE_AmountOfCredits = GameData.Instance.AmountOfCredits;
        t_kSaveData.SAVE_AmountOfInvests = GameData.Instance.AmountOfInvestments;
        t_kSaveData.SAVE_BBMoney = GameData.Instance.BankBookMoney;
        t_kSaveData.SAVE_BBRent = GameData.Instance.BankBookRent;

        t_kSaveData.SAVE_WorkingType = GameData.Instance.WorkingType;
        t_kSaveData.SAVE_WorkingHours = GameData.Instance.WorkingHours;
        t_kSaveData.SAVE_Holidays = GameData.Instance.Holidays;
        t_kSaveData.SAVE_WorkingBonus1 = GameData.Instance.WorkingBonus1;
        t_kSaveData.SAVE_WorkingBonus2 = GameData.Instance.WorkingBonus2;
        t_kSaveData.SAVE_WorkingBonus3 = GameData.Instance.WorkingBonus3;

        List<SaveData_Engine> t_kSaveData_PublicEngine_List = new List<SaveData_Engine>();
        foreach (Engine t_kPublicEngine in GameData.Instance.PublicEngines)
        {
            SaveData_Engine t_kSaveData_PublicEngine = new SaveData_Engine(t_kPublicEngine);
            t_kSaveData_PublicEngine_List.Add(t_kSaveData_PublicEngine);
        }
        t_kSaveData.SAVE_PublicEngines = t_kSaveData_PublicEngine_List;

        List<SaveData_Box> t_kBoxList = new List<SaveData_Box>();
        foreach (Box t_kBox in GameData.Instance.Boxes)
            t_kBoxList.Add(new SaveData_Box(t_kBox));
        t_kSaveData.SAVE_Boxes = t_kBoxList;

        t_kSaveData.SAVE_Companies = GameData.Instance.Companies;

        List<SaveData_Contract> t_kContractList = new List<SaveData_Contract>();
        foreach (Contract t_kContract in GameData.Instance.Contracts)
            t_kContractList.Add(new SaveData_Contract(t_kContract));
        t_kSaveData.SAVE_Contracts = t_kContractList;

        t_kSaveData.SAVE_Licenses  = GameData.Instance.Licenses;
        t_kSaveData.SAVE_MessageLog = GameData.Instance.MessageLog;

        List<SaveData_MarketingOption> t_kMarketingOptionsList = new List<SaveData_MarketingOption>();
        foreach (MarketingOption t_kMarketing in GameData.Instance.MarketingOptions)
        {
            if (t_kMarketing.m_kProduct != null)
            {
                SaveData_Box t_kBox = new SaveData_Box(t_kMarketing.m_kProduct);
                t_kMarketingOptionsList.Add(new SaveData_MarketingOption(t_kMarketing, t_kBox));
            }
            else
                t_kMarketingOptionsList.Add(new SaveData_MarketingOption(t_kMarketing, null));
        }
        t_kSaveData.SAVE_MarketingOptions = t_kMarketingOptionsList;

        t_kSaveData.SAVE_Tradefair = GameData.Instance.Tradefair;

        t_kSaveData.SAVE_PrivateSalaryLastChange = GameData.Instance.PrivateSalaryLastChange;
        t_kSaveData.SAVE_PrivateSalary = GameData.Instance.PrivateSalary;
        t_kSaveData.SAVE_PrivateMoney = GameData.Instance.PrivateMoney;
        t_kSaveData.SAVE_PrivateMoneyInCompany = GameData.Instance.PrivateMoneyInCompany;

        t_kSaveData.SAVE_AddOns = GameData.Instance.AddOns;

        t_kSaveData.SAVE_HomeItems = GameData.Instance.HomeItems;

        t_kSaveData.SAVE_Mafia = GameData.Instance.Mafia;

        t_kSaveData.SAVE_PercentageOnlineShop = GameData.Instance.PercentageOnlineShop;
        t_kSaveData.SAVE_PercentageServer = GameData.Instance.PercentageServer;
        t_kSaveData.SAVE_PercentageAntiVirus = GameData.Instance.PercentageAntiVirus;

        t_kSaveData.SAVE_UpdateOnlineShop = new SaveData_DateTime(GameData.Instance.UpdateOnlineShop);
        t_kSaveData.SAVE_UpdateServer = new SaveData_DateTime(GameData.Instance.UpdateServer);
        t_kSaveData.SAVE_UpdateAntiVirus = new SaveData_DateTime(GameData.Instance.UpdateAntiVirus);

        t_kSaveData.SAVE_EasterEgg = GameData.Instance.BitchPlease;
        t_kSaveData.SAVE_EasterEggCount = GameData.Instance.BitchPleased;
        t_kSaveData.SAVE_Cheater = GameData.Instance.Cheater;

        t_kSaveData.SAVE_LargeOffice = GameData.Instance.LargeOffice;

        t_kSaveData.SAVE_PR = GameData.Instance.PR;
        t_kSaveData.SAVE_PR_ID = GameData.Instance.PRID;

        t_kSaveData.SAVE_Character = GameData.Instance.Character;

        bf.Serialize(t_kFileStream, t_kSaveData);

        t_kFileStream.Close();
    }

    public bool loadGame(string sPath)
    {
        BinaryFormatter bf = new BinaryFormatter { Binder = new SaveGameBinder() };

        try
        {
            SaveData_Endless t_kSaveData;
            using (FileStream t_kFileStream = File.Open(sPath, FileMode.Open))
                t_kSaveData = (SaveData_Endless)bf.Deserialize(t_kFileStream);

            Timeline.Instance = null;

            Timeline.Instance = new Timeline(t_kSaveData.SAVE_Date.SaveData);

            initGame();

            Timeline.Instance.SetMonthAfterSave = t_kSaveData.SAVE_Date.SaveData.Month;
            GameData.Instance.StartDate = t_kSaveData.SAVE_StartDate;
            GameData.Instance.MonthInMinus = t_kSaveData.SAVE_MonthInMinus;

            GameData.Instance.Programmers.Clear();
            GameData.Instance.Programmers = t_kSaveData.SAVE_Programmer;
            GameData.Instance.GraphicArtists.Clear();
            GameData.Instance.GraphicArtists = t_kSaveData.SAVE_Artist;
            GameData.Instance.SoundDesigner.Clear();
            GameData.Instance.SoundDesigner = t_kSaveData.SAVE_SoundDesginer;

            List<Engine> t_kEngineList = new List<Engine>();
            List<Game> t_kGameList = new List<Game>();
            List<Engine> t_kEInDList = new List<Engine>();

            GameData.Instance.Engines.Clear();
            foreach (SaveData_Engine t_kSaveDataEngine in t_kSaveData.SAVE_Engines)
            {
                Engine t_kEngine = t_kSaveDataEngine.getEngine();
                t_kEngineList.Add(t_kEngine);
            }
            GameData.Instance.Engines = t_kEngineList;

            GameData.Instance.Games.Clear();
            foreach (SaveData_Game t_kSaveDataGame in t_kSaveData.SAVE_Games)
            {
                Game t_kGame = t_kSaveDataGame.getGame();
                t_kGameList.Add(t_kGame);
            }
            GameData.Instance.Games = t_kGameList;

            foreach (SaveData_Game t_kSaveDataGame in t_kSaveData.SAVE_Games)
            {
                if (t_kSaveDataGame.SAVE_Predecessor != String.Empty)
                {
                    foreach (Game t_kGame in GameData.Instance.Games)
                    {
                        if (t_kGame.Name == t_kSaveDataGame.SAVE_Name)
                        {
                            foreach (Game t_kPreGame in GameData.Instance.Games)
                            {
                                if (t_kPreGame.Name == t_kSaveDataGame.SAVE_Predecessor)
                                {
                                    t_kGame.Predecessor = t_kPreGame;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            GameData.Instance.EnginesInDevelopment.Clear();
            foreach (SaveData_Engine t_kSaveDataEngine in t_kSaveData.SAVE_EnginesInDevelopment)
            {
                Engine t_kEinD = t_kSaveDataEngine.getEngine();
                t_kEInDList.Add(t_kEinD);
            }
            GameData.Instance.EnginesInDevelopment = t_kEInDList;

            GameData.Instance.Seminar.Clear();
            for (int i = 0; i < t_kSaveData.SAVE_Seminar_STRING.Count; i++)
                GameData.Instance.Seminar.Add(t_kSaveData.SAVE_Seminar_STRING[i], t_kSaveData.SAVE_Seminar_EMPLOYEE[i]);
            m_kPc.m_asAnnouncedPlatforms = t_kSaveData.SAVE_PC_Announcments;
            m_kPc.m_asReleasedPlatforms = t_kSaveData.SAVE_PC_Release;
            m_kConsole.m_asAnnouncedPlatforms = t_kSaveData.SAVE_Console_Announcments;
            m_kConsole.m_asReleasedPlatforms = t_kSaveData.SAVE_Console_Release;
            m_kHandheld.m_asAnnouncedPlatforms = t_kSaveData.SAVE_Handheld_Announcments;
            m_kHandheld.m_asReleasedPlatforms = t_kSaveData.SAVE_Handheld_Release;
            m_kSmartphone.m_asAnnouncedPlatforms = t_kSaveData.SAVE_Smartphone_Announcments;
            m_kSmartphone.m_asReleasedPlatforms = t_kSaveData.SAVE_Smartphone_Release;
            m_kArcade.m_asAnnouncedPlatforms = t_kSaveData.SAVE_Arcade_Announcments;
            m_kArcade.m_asReleasedPlatforms = t_kSaveData.SAVE_Arcade_Release;
            GameData.Instance.Researched.Clear();
            GameData.Instance.Researched = t_kSaveData.SAVE_Researched;

            GameData.Instance.Financials.Clear();
            GameData.Instance.Financials = t_kSaveData.SAVE_Financials;
            GameData.Instance.AmountOfCredits = t_kSaveData.SAVE_AmountOfCredits;
            GameData.Instance.AmountOfInvestments = t_kSaveData.SAVE_AmountOfInvests;
            GameData.Instance.BankBookMoney = t_kSaveData.SAVE_BBMoney;
            GameData.Instance.BankBookRent = t_kSaveData.SAVE_BBRent;

            GameData.Instance.WorkingType = t_kSaveData.SAVE_WorkingType;
            GameData.Instance.WorkingHours = t_kSaveData.SAVE_WorkingHours;
            GameData.Instance.Holidays = t_kSaveData.SAVE_Holidays;
            GameData.Instance.WorkingBonus1 = t_kSaveData.SAVE_WorkingBonus1;
            GameData.Instance.WorkingBonus2 = t_kSaveData.SAVE_WorkingBonus2;
            GameData.Instance.WorkingBonus3 = t_kSaveData.SAVE_WorkingBonus3;

            List<Engine> t_kPublicEngineList = new List<Engine>();
            foreach (SaveData_Engine t_kSaveDataEngine in t_kSaveData.SAVE_PublicEngines)
            {
                Engine t_kEngine = t_kSaveDataEngine.getEngine();
                t_kPublicEngineList.Add(t_kEngine);
            }
            GameData.Instance.PublicEngines = t_kPublicEngineList;

            List<Box> t_kBoxList = new List<Box>();
            foreach (SaveData_Box t_kSaveData_Box in t_kSaveData.SAVE_Boxes)
                t_kBoxList.Add(new Box(t_kSaveData_Box));
            GameData.Instance.Boxes = t_kBoxList;

            GameData.Instance.Companies = t_kSaveData.SAVE_Companies;

            List<Contract> t_kContractList = new List<Contract>();

            foreach (SaveData_Contract t_kSaveContract in t_kSaveData.SAVE_Contracts)
                t_kContractList.Add(new Contract(t_kSaveContract));
            GameData.Instance.Contracts = t_kContractList;

            GameData.Instance.Licenses = t_kSaveData.SAVE_Licenses;
            GameData.Instance.MessageLog = t_kSaveData.SAVE_MessageLog;

            GameData.Instance.MarketingOptions.Clear();
            foreach (SaveData_MarketingOption t_kSaveMarketingOption in t_kSaveData.SAVE_MarketingOptions)
            {
                if (t_kSaveMarketingOption.m_kProduct != null)
                {
                    Box t_kBox = new Box(t_kSaveMarketingOption.m_kProduct);
                    GameData.Instance.MarketingOptions.Add(new MarketingOption(t_kSaveMarketingOption, t_kBox));
                }
                else
                    GameData.Instance.MarketingOptions.Add(new MarketingOption(t_kSaveMarketingOption, null));
            }

            GameData.Instance.Tradefair = t_kSaveData.SAVE_Tradefair;

            GameData.Instance.GameStarted = true;
            GameData.Instance.EndlessGame = false;

            GameData.Instance.Difficulty = t_kSaveData.SAVE_Difficulty;
            GameData.Instance.CorporateAccount = t_kSaveData.SAVE_Money;
            GameData.Instance.EnemyGames = t_kSaveData.SAVE_EnemyGames;
            GameData.Instance.ChartsTrophies = t_kSaveData.SAVE_ChartsTrophies;
            GameData.Instance.BalanceSheets = t_kSaveData.SAVE_BalanceSheets;
            GameData.Instance.Reputation = t_kSaveData.SAVE_Reputation;
            GameData.Instance.CompanyName = t_kSaveData.SAVE_CompanyName;
            GameData.Instance.Logo = t_kSaveData.SAVE_CompanyLogo;
            GameData.Instance.MISSION = false;
            GameData.Instance.MISSION_NUMBER = 0;

            Application.LoadLevel(t_kSaveData.SAVE_ActiveScene);

            GameData.Instance.PrivateSalaryLastChange = t_kSaveData.SAVE_PrivateSalaryLastChange;
            GameData.Instance.PrivateSalary = t_kSaveData.SAVE_PrivateSalary;
            GameData.Instance.PrivateMoney = t_kSaveData.SAVE_PrivateMoney;
            GameData.Instance.PrivateMoneyInCompany = t_kSaveData.SAVE_PrivateMoneyInCompany;

            GameData.Instance.AddOns = t_kSaveData.SAVE_AddOns;

            // saves before 1.1.0 have no home items
            if (t_kSaveData.SAVE_HomeItems == null)
            {
                #region Home Inventory
                //  ***********    Home Objects   ***********
                GameData.Instance.HomeItems.Clear();

                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Carpet, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Carpet, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CeilingLamp, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CeilingLamp, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CoffeeTable, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CoffeeTable, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CoffeeTable, 3, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CoffeeTable, 4, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CoffeeTable, 5, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CoffeeTable, 6, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Couch, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Couch, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Couch, 3, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Couch, 4, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Couch, 5, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Cupboard, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Cupboard, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.ElectricalSupplies, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.ElectricalSupplies, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.ElectricalSupplies, 3, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.ElectricalSupplies, 4, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.ElectricalSupplies, 5, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Picture, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Picture, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Plant, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Plant, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Sideboard, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Sideboard, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Sideboard, 3, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.StandardLamp, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.StandardLamp, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.TV, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.TV, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.TV, 3, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Car, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Car, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Car, 3, false));
                #endregion

                if (t_kSaveData.SAVE_HomeInventory != null)
                {
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Couch && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[0];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Couch && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[1];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Couch && o.nID == 3).bBought = t_kSaveData.SAVE_HomeInventory[1];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Couch && o.nID == 4).bBought = t_kSaveData.SAVE_HomeInventory[1];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Couch && o.nID == 5).bBought = t_kSaveData.SAVE_HomeInventory[1];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.CoffeeTable && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[2];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.CoffeeTable && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[3];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.CoffeeTable && o.nID == 3).bBought = t_kSaveData.SAVE_HomeInventory[3];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.CoffeeTable && o.nID == 4).bBought = t_kSaveData.SAVE_HomeInventory[3];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.CoffeeTable && o.nID == 5).bBought = t_kSaveData.SAVE_HomeInventory[3];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Sideboard && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[4];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Sideboard && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[5];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Sideboard && o.nID == 3).bBought = t_kSaveData.SAVE_HomeInventory[6];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Cupboard && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[7];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Cupboard && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[8];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Carpet && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[9];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Carpet && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[10];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Picture && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[11];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Plant && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[12];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Plant && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[13];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.ElectricalSupplies && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[14];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.ElectricalSupplies && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[14];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.TV && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[15];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.TV && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[16];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.StandardLamp && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[17];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.CeilingLamp && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[18];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.CeilingLamp && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[19];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Car && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[20];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Car && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[21];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Car && o.nID == 3).bBought = t_kSaveData.SAVE_HomeInventory[22];
                }
            }
            else
            {
                GameData.Instance.HomeItems = t_kSaveData.SAVE_HomeItems;
            }

            GameData.Instance.Mafia = t_kSaveData.SAVE_Mafia;

            GameData.Instance.PercentageOnlineShop = t_kSaveData.SAVE_PercentageOnlineShop;
            GameData.Instance.PercentageServer = t_kSaveData.SAVE_PercentageServer;
            GameData.Instance.PercentageAntiVirus = t_kSaveData.SAVE_PercentageAntiVirus;

            GameData.Instance.UpdateOnlineShop = t_kSaveData.SAVE_UpdateOnlineShop.SaveData;
            GameData.Instance.UpdateServer = t_kSaveData.SAVE_UpdateServer.SaveData;
            GameData.Instance.UpdateAntiVirus = t_kSaveData.SAVE_UpdateAntiVirus.SaveData;

            GameData.Instance.BitchPlease = t_kSaveData.SAVE_EasterEgg;
            GameData.Instance.BitchPleased = t_kSaveData.SAVE_EasterEggCount;
            GameData.Instance.Cheater = t_kSaveData.SAVE_Cheater;

            GameData.Instance.LargeOffice = t_kSaveData.SAVE_LargeOffice;

            GameData.Instance.PR = t_kSaveData.SAVE_PR;
            GameData.Instance.PRID = t_kSaveData.SAVE_PR_ID;

            try
            {
                GameData.Instance.Character = t_kSaveData.SAVE_Character;
            }
            catch
            {
                GameData.Instance.Character = 1;
            }

            Tools.findGameObject<GameManager>("GameManager").resume();

            return true;
        }
        catch
        {
            return false;
        }
    }

    public string[] getSaveGameInfo(string sPath)
    {
        BinaryFormatter bf = new BinaryFormatter { Binder = new SaveGameBinder() };

        try
        {
            SaveData_Endless t_kSaveData;
            using (FileStream t_kFileStream = File.Open(sPath, FileMode.Open))
                t_kSaveData = (SaveData_Endless)bf.Deserialize(t_kFileStream);

            string[] t_asInfo = new string[5];
            if (Defines.MAC || Defines.LINUX || Defines.MOBILE)
            {
                t_asInfo[0] = sPath.Split('/')[sPath.Split('/').Length - 1].Split('_')[sPath.Split('/')[sPath.Split('/').Length - 1].Split('_').Length - 2];
                t_asInfo[1] = t_kSaveData.SAVE_ActiveScene;
                t_asInfo[2] = Tools.getMoneyNumber(t_kSaveData.SAVE_Money.ToString("0.00"), 2, false);
                t_asInfo[3] = sPath.Split('/')[sPath.Split('/').Length - 1].Split('_')[sPath.Split('/')[sPath.Split('/').Length - 1].Split('_').Length - 1];
                t_asInfo[4] = t_kSaveData.SAVE_Date.SaveData.Day.ToString("00") + "." + t_kSaveData.SAVE_Date.SaveData.Month.ToString("00") + "." + t_kSaveData.SAVE_Date.SaveData.Year.ToString();
            }
            else
            {
                t_asInfo[0] = sPath.Split('\\')[sPath.Split('\\').Length - 1].Split('_')[sPath.Split('\\')[sPath.Split('\\').Length - 1].Split('_').Length - 2];
                t_asInfo[1] = t_kSaveData.SAVE_ActiveScene;
                t_asInfo[2] = Tools.getMoneyNumber(t_kSaveData.SAVE_Money.ToString("0.00"), 2, false);
                t_asInfo[3] = sPath.Split('\\')[sPath.Split('\\').Length - 1].Split('_')[sPath.Split('\\')[sPath.Split('\\').Length - 1].Split('_').Length - 1];
                t_asInfo[4] = t_kSaveData.SAVE_Date.SaveData.Day.ToString("00") + "." + t_kSaveData.SAVE_Date.SaveData.Month.ToString("00") + "." + t_kSaveData.SAVE_Date.SaveData.Year.ToString();
            }

            return t_asInfo;
        }
        catch
        {            
            return new string[4];
        }
    }

    public string[] getSaveMissionInfo(string sPath)
    {
        BinaryFormatter bf = new BinaryFormatter { Binder = new SaveGameBinder() };

        try
        {
            SaveData_Mission t_kSaveData;
            using (FileStream t_kFileStream = File.Open(sPath, FileMode.Open))
                t_kSaveData = (SaveData_Mission)bf.Deserialize(t_kFileStream);

            string[] t_asInfo = new string[5];
            if (Defines.MAC || Defines.LINUX || Defines.MOBILE)
            {
                t_asInfo[0] = sPath.Split('/')[sPath.Split('/').Length - 1].Split('_')[sPath.Split('/')[sPath.Split('/').Length - 1].Split('_').Length - 2];
                t_asInfo[1] = t_kSaveData.SAVE_ActiveScene;
                t_asInfo[2] = Tools.getMoneyNumber(t_kSaveData.SAVE_Money.ToString("0.00"), 2, false);
                t_asInfo[3] = sPath.Split('/')[sPath.Split('/').Length - 1].Split('_')[sPath.Split('/')[sPath.Split('/').Length - 1].Split('_').Length - 1];
                t_asInfo[4] = t_kSaveData.SAVE_Date.SaveData.Day.ToString("00") + "." + t_kSaveData.SAVE_Date.SaveData.Month.ToString("00") + "." + t_kSaveData.SAVE_Date.SaveData.Year.ToString();
            }
            else
            {
                t_asInfo[0] = sPath.Split('\\')[sPath.Split('\\').Length - 1].Split('_')[sPath.Split('\\')[sPath.Split('\\').Length - 1].Split('_').Length - 2];
                t_asInfo[1] = t_kSaveData.SAVE_ActiveScene;
                t_asInfo[2] = Tools.getMoneyNumber(t_kSaveData.SAVE_Money.ToString("0.00"), 2, false);
                t_asInfo[3] = sPath.Split('\\')[sPath.Split('\\').Length - 1].Split('_')[sPath.Split('\\')[sPath.Split('\\').Length - 1].Split('_').Length - 1];
                t_asInfo[4] = t_kSaveData.SAVE_Date.SaveData.Day.ToString("00") + "." + t_kSaveData.SAVE_Date.SaveData.Month.ToString("00") + "." + t_kSaveData.SAVE_Date.SaveData.Year.ToString();
            }

            return t_asInfo;
        }
        catch
        {            
            return new string[4];
        }
    }

    public void saveMission(int nMissionID, string sActiveScene, int nMissionTextNumber, string sName, bool bOldSaveGame = false)
    {
        BinaryFormatter bf = new BinaryFormatter();

        string t_sPath = string.Empty;

        DateTime t_kDateTime = DateTime.Now;
        if (bOldSaveGame)
        {
            File.Delete(sName);

            if (Defines.MAC || Defines.LINUX || Defines.MOBILE)
            {
                t_sPath = sName.Split('/')[sName.Split('/').Length - 1].Split('_')[sName.Split('/')[sName.Split('/').Length - 1].Split('_').Length - 3] + "_" +
                    sName.Split('/')[sName.Split('/').Length - 1].Split('_')[sName.Split('/')[sName.Split('/').Length - 1].Split('_').Length - 2] + "_" + t_kDateTime.Hour.ToString("00") + "-" +
                    t_kDateTime.Minute.ToString("00") + "-" + t_kDateTime.Second.ToString("00") + "-" + t_kDateTime.Day.ToString("00") + "-" + t_kDateTime.Month.ToString("00") + "-" +
                    t_kDateTime.Year + ".gt2s"; ;
            }
            else
            {
                t_sPath = sName.Split('\\')[sName.Split('\\').Length - 1].Split('_')[sName.Split('\\')[sName.Split('\\').Length - 1].Split('_').Length - 3] + "_" +
                    sName.Split('\\')[sName.Split('\\').Length - 1].Split('_')[sName.Split('\\')[sName.Split('\\').Length - 1].Split('_').Length - 2] + "_" + t_kDateTime.Hour.ToString("00") + "-" +
                    t_kDateTime.Minute.ToString("00") + "-" + t_kDateTime.Second.ToString("00") + "-" + t_kDateTime.Day.ToString("00") + "-" + t_kDateTime.Month.ToString("00") + "-" +
                    t_kDateTime.Year + ".gt2s";
            }
        }
        else if (nMissionID <= 5) // Tutorial Mission
        {         
            t_sPath = "tutorialData_" + sName + "_" + t_kDateTime.Hour.ToString("00") + "-" + t_kDateTime.Minute.ToString("00") + "-" + t_kDateTime.Second.ToString("00") + "-" + t_kDateTime.Day.ToString("00") + "-" + t_kDateTime.Month.ToString("00") + "-" + t_kDateTime.Year + ".gt2s";
        }
        else // Missions
        {
            t_sPath = "missionData_" + sName + "_" + t_kDateTime.Hour.ToString("00") + "-" + t_kDateTime.Minute.ToString("00") + "-" + t_kDateTime.Second.ToString("00") + "-" + t_kDateTime.Day.ToString("00") + "-" + t_kDateTime.Month.ToString("00") + "-" + t_kDateTime.Year + ".gt2s";
        }

        FileStream t_kFileStream = null;
        if (!Defines.MAC_GAME_STORE && !Defines.MOBILE)
            t_kFileStream = File.Open(t_sPath, FileMode.Create);
        else if (Defines.MOBILE)
        {
            t_kFileStream = File.Open(Application.persistentDataPath + "/Game Tycoon 2/" + t_sPath, FileMode.Create);
        }
        else
            t_kFileStream = File.Open(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Game Tycoon 2/" + t_sPath, FileMode.Create);

        SaveData_Mission t_kSaveData = new SaveData_Mission();

        t_kSaveData.SAVE_VERSION = VERSION;
        t_kSaveData.SAVE_StartDate = GameData.Instance.StartDate;
        t_kSaveData.SAVE_MonthInMinus = GameData.Instance.MonthInMinus;
        t_kSaveData.SAVE_MissionNumber = nMissionID;
        t_kSaveData.SAVE_ActiveScene = sActiveScene;
        t_kSaveData.SAVE_MissionText = nMissionTextNumber;
        t_kSaveData.SAVE_Date = new SaveData_DateTime(Timeline.Instance.Time);
        t_kSaveData.SAVE_CompanyName = GameData.Instance.CompanyName;
        t_kSaveData.SAVE_CompanyLogo = GameData.Instance.Logo;
        t_kSaveData.SAVE_Money = GameData.Instance.CorporateAccount;
        t_kSaveData.SAVE_EnemyGames = GameData.Instance.EnemyGames;
        t_kSaveData.SAVE_ChartsTrophies = GameData.Instance.ChartsTrophies;
        t_kSaveData.SAVE_BalanceSheets = GameData.Instance.BalanceSheets;
        t_kSaveData.SAVE_Reputation = GameData.Instance.Reputation;
        t_kSaveData.SAVE_Difficulty = GameData.Instance.Difficulty;

        List<SaveData_Engine> t_kSaveData_Engine_List = new List<SaveData_Engine>();
        List<SaveData_Game> t_kSaveData_Game_List = new List<SaveData_Game>();
        List<SaveData_Engine> t_kSaveData_EngineInDevelopment_List = new List<SaveData_Engine>();

        foreach (Engine t_kEngine in GameData.Instance.Engines)
        {
            SaveData_Engine t_kSaveData_Engine = new SaveData_Engine(t_kEngine);
            t_kSaveData_Engine_List.Add(t_kSaveData_Engine);
        }
        t_kSaveData.SAVE_Engines = t_kSaveData_Engine_List;

        foreach (Game t_kGame in GameData.Instance.Games)
        {
            SaveData_Game t_kSaveData_Game = new SaveData_Game(t_kGame);
            t_kSaveData_Game_List.Add(t_kSaveData_Game);
        }
        t_kSaveData.SAVE_Games = t_kSaveData_Game_List;

        foreach (Engine t_kEngine in GameData.Instance.EnginesInDevelopment)
        {
            SaveData_Engine t_kSaveData_Engine = new SaveData_Engine(t_kEngine);
            t_kSaveData_EngineInDevelopment_List.Add(t_kSaveData_Engine);
        }
        t_kSaveData.SAVE_EnginesInDevelopment = t_kSaveData_EngineInDevelopment_List;

        t_kSaveData.SAVE_Programmer = GameData.Instance.Programmers;
        t_kSaveData.SAVE_Artist = GameData.Instance.GraphicArtists;
        t_kSaveData.SAVE_SoundDesginer = GameData.Instance.SoundDesigner;
        t_kSaveData.SAVE_Seminar_STRING = new List<String>();
        t_kSaveData.SAVE_Seminar_EMPLOYEE = new List<Employee>();
        foreach (KeyValuePair<string, Employee> t_kSeminar in GameData.Instance.Seminar)
        {
            t_kSaveData.SAVE_Seminar_STRING.Add(t_kSeminar.Key); 
            t_kSaveData.SAVE_Seminar_EMPLOYEE.Add(t_kSeminar.Value);
        }
        t_kSaveData.SAVE_PC_Announcments = m_kPc.m_asAnnouncedPlatforms;
        t_kSaveData.SAVE_PC_Release = m_kPc.m_asReleasedPlatforms;
        t_kSaveData.SAVE_Console_Announcments = m_kConsole.m_asAnnouncedPlatforms;
        t_kSaveData.SAVE_Console_Release = m_kConsole.m_asReleasedPlatforms;
        t_kSaveData.SAVE_Handheld_Announcments = m_kHandheld.m_asAnnouncedPlatforms;
        t_kSaveData.SAVE_Handheld_Release = m_kHandheld.m_asReleasedPlatforms;
        t_kSaveData.SAVE_Smartphone_Announcments = m_kSmartphone.m_asAnnouncedPlatforms;
        t_kSaveData.SAVE_Smartphone_Release = m_kSmartphone.m_asReleasedPlatforms;
        t_kSaveData.SAVE_Arcade_Announcments = m_kArcade.m_asAnnouncedPlatforms;
        t_kSaveData.SAVE_Arcade_Release = m_kArcade.m_asReleasedPlatforms;
        t_kSaveData.SAVE_Researched = GameData.Instance.Researched;

        t_kSaveData.SAVE_Financials = GameData.Instance.Financials;
        t_kSaveData.SAVE_AmountOfCredits = GameData.Instance.AmountOfCredits;
        t_kSaveData.SAVE_AmountOfInvests = GameData.Instance.AmountOfInvestments;
        t_kSaveData.SAVE_BBMoney = GameData.Instance.BankBookMoney;
        t_kSaveData.SAVE_BBRent = GameData.Instance.BankBookRent;

        t_kSaveData.SAVE_WorkingType = GameData.Instance.WorkingType;
        t_kSaveData.SAVE_WorkingHours = GameData.Instance.WorkingHours;
        t_kSaveData.SAVE_Holidays = GameData.Instance.Holidays;
        t_kSaveData.SAVE_WorkingBonus1 = GameData.Instance.WorkingBonus1;
        t_kSaveData.SAVE_WorkingBonus2 = GameData.Instance.WorkingBonus2;
        t_kSaveData.SAVE_WorkingBonus3 = GameData.Instance.WorkingBonus3;

        List<SaveData_Engine> t_kSaveData_PublicEngine_List = new List<SaveData_Engine>();
        foreach (Engine t_kPublicEngine in GameData.Instance.PublicEngines)
        {
            SaveData_Engine t_kSaveData_PublicEngine = new SaveData_Engine(t_kPublicEngine);
            t_kSaveData_PublicEngine_List.Add(t_kSaveData_PublicEngine);
        }
        t_kSaveData.SAVE_PublicEngines = t_kSaveData_PublicEngine_List;

        List<SaveData_Box> t_kBoxList = new List<SaveData_Box>();
        foreach (Box t_kBox in GameData.Instance.Boxes)
            t_kBoxList.Add(new SaveData_Box(t_kBox));
        t_kSaveData.SAVE_Boxes = t_kBoxList;

        t_kSaveData.SAVE_Companies = GameData.Instance.Companies;

        List<SaveData_Contract> t_kContractList = new List<SaveData_Contract>();
        foreach (Contract t_kContract in GameData.Instance.Contracts)
            t_kContractList.Add(new SaveData_Contract(t_kContract));
        t_kSaveData.SAVE_Contracts = t_kContractList;

        t_kSaveData.SAVE_Licenses  = GameData.Instance.Licenses;
        t_kSaveData.SAVE_MessageLog = GameData.Instance.MessageLog;

        List<SaveData_MarketingOption> t_kMarketingOptionsList = new List<SaveData_MarketingOption>();
        foreach (MarketingOption t_kMarketing in GameData.Instance.MarketingOptions)
        {
            if (t_kMarketing.m_kProduct != null)
            {
                SaveData_Box t_kBox = new SaveData_Box(t_kMarketing.m_kProduct);
                t_kMarketingOptionsList.Add(new SaveData_MarketingOption(t_kMarketing, t_kBox));
            }
            else
                t_kMarketingOptionsList.Add(new SaveData_MarketingOption(t_kMarketing, null));
        }
        t_kSaveData.SAVE_MarketingOptions = t_kMarketingOptionsList;

        t_kSaveData.SAVE_Tradefair = GameData.Instance.Tradefair;

        t_kSaveData.SAVE_PrivateSalaryLastChange = GameData.Instance.PrivateSalaryLastChange;
        t_kSaveData.SAVE_PrivateSalary = GameData.Instance.PrivateSalary;
        t_kSaveData.SAVE_PrivateMoney = GameData.Instance.PrivateMoney;
        t_kSaveData.SAVE_PrivateMoneyInCompany = GameData.Instance.PrivateMoneyInCompany;

        t_kSaveData.SAVE_AddOns = GameData.Instance.AddOns;

        t_kSaveData.SAVE_HomeItems = GameData.Instance.HomeItems;

        t_kSaveData.SAVE_Mafia = GameData.Instance.Mafia;

        t_kSaveData.SAVE_PercentageOnlineShop = GameData.Instance.PercentageOnlineShop;
        t_kSaveData.SAVE_PercentageServer = GameData.Instance.PercentageServer;
        t_kSaveData.SAVE_PercentageAntiVirus = GameData.Instance.PercentageAntiVirus;

        t_kSaveData.SAVE_UpdateOnlineShop = new SaveData_DateTime(GameData.Instance.UpdateOnlineShop);
        t_kSaveData.SAVE_UpdateServer = new SaveData_DateTime(GameData.Instance.UpdateServer);
        t_kSaveData.SAVE_UpdateAntiVirus = new SaveData_DateTime(GameData.Instance.UpdateAntiVirus);

        t_kSaveData.SAVE_EasterEgg = GameData.Instance.BitchPlease;
        t_kSaveData.SAVE_EasterEggCount = GameData.Instance.BitchPleased;
        t_kSaveData.SAVE_Cheater = GameData.Instance.Cheater;

        t_kSaveData.SAVE_LargeOffice = GameData.Instance.LargeOffice;

        t_kSaveData.SAVE_PR = GameData.Instance.PR;
        t_kSaveData.SAVE_PR_ID = GameData.Instance.PRID;

        t_kSaveData.SAVE_Character = GameData.Instance.Character;

        bf.Serialize(t_kFileStream, t_kSaveData);

        t_kFileStream.Close();
    }

    public bool loadMission(MissionData kMissionData, string sPath)
    {
        try
        {
            BinaryFormatter bf = new BinaryFormatter { Binder = new SaveGameBinder() };

            SaveData_Mission t_kSaveData;
            using (FileStream t_kFileStream = File.Open(sPath, FileMode.Open))
                t_kSaveData = (SaveData_Mission)bf.Deserialize(t_kFileStream);

            Timeline.Instance = null;

            Timeline.Instance = new Timeline(t_kSaveData.SAVE_Date.SaveData);

            initGame();

            Timeline.Instance.SetMonthAfterSave = t_kSaveData.SAVE_Date.SaveData.Month;
            GameData.Instance.StartDate = t_kSaveData.SAVE_StartDate;
            GameData.Instance.MonthInMinus = t_kSaveData.SAVE_MonthInMinus;

            GameData.Instance.Programmers.Clear();
            GameData.Instance.Programmers = t_kSaveData.SAVE_Programmer;
            GameData.Instance.GraphicArtists.Clear();
            GameData.Instance.GraphicArtists = t_kSaveData.SAVE_Artist;
            GameData.Instance.SoundDesigner.Clear();
            GameData.Instance.SoundDesigner = t_kSaveData.SAVE_SoundDesginer;

            List<Engine> t_kEngineList = new List<Engine>();
            List<Game> t_kGameList = new List<Game>();
            List<Engine> t_kEInDList = new List<Engine>();

            GameData.Instance.Engines.Clear();
            foreach (SaveData_Engine t_kSaveDataEngine in t_kSaveData.SAVE_Engines)
            {
                Engine t_kEngine = t_kSaveDataEngine.getEngine();
                t_kEngineList.Add(t_kEngine);
            }
            GameData.Instance.Engines = t_kEngineList;

            GameData.Instance.Games.Clear();
            foreach (SaveData_Game t_kSaveDataGame in t_kSaveData.SAVE_Games)
            {
                Game t_kGame = t_kSaveDataGame.getGame();
                t_kGameList.Add(t_kGame);
            }
            GameData.Instance.Games = t_kGameList;

            foreach (SaveData_Game t_kSaveDataGame in t_kSaveData.SAVE_Games)
            {
                if (t_kSaveDataGame.SAVE_Predecessor != String.Empty)
                {
                    foreach (Game t_kGame in GameData.Instance.Games)
                    {
                        if (t_kGame.Name == t_kSaveDataGame.SAVE_Name)
                        {
                            foreach (Game t_kPreGame in GameData.Instance.Games)
                            {
                                if (t_kPreGame.Name == t_kSaveDataGame.SAVE_Predecessor)
                                {
                                    t_kGame.Predecessor = t_kPreGame;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            GameData.Instance.EnginesInDevelopment.Clear();
            foreach (SaveData_Engine t_kSaveDataEngine in t_kSaveData.SAVE_EnginesInDevelopment)
            {
                Engine t_kEinD = t_kSaveDataEngine.getEngine();
                t_kEInDList.Add(t_kEinD);
            }
            GameData.Instance.EnginesInDevelopment = t_kEInDList;

            GameData.Instance.Seminar.Clear();
            for (int i = 0; i < t_kSaveData.SAVE_Seminar_STRING.Count; i++)
                GameData.Instance.Seminar.Add(t_kSaveData.SAVE_Seminar_STRING[i], t_kSaveData.SAVE_Seminar_EMPLOYEE[i]);
            m_kPc.m_asAnnouncedPlatforms = t_kSaveData.SAVE_PC_Announcments;
            m_kPc.m_asReleasedPlatforms = t_kSaveData.SAVE_PC_Release;
            m_kConsole.m_asAnnouncedPlatforms = t_kSaveData.SAVE_Console_Announcments;
            m_kConsole.m_asReleasedPlatforms = t_kSaveData.SAVE_Console_Release;
            m_kHandheld.m_asAnnouncedPlatforms = t_kSaveData.SAVE_Handheld_Announcments;
            m_kHandheld.m_asReleasedPlatforms = t_kSaveData.SAVE_Handheld_Release;
            m_kSmartphone.m_asAnnouncedPlatforms = t_kSaveData.SAVE_Smartphone_Announcments;
            m_kSmartphone.m_asReleasedPlatforms = t_kSaveData.SAVE_Smartphone_Release;
            m_kArcade.m_asAnnouncedPlatforms = t_kSaveData.SAVE_Arcade_Announcments;
            m_kArcade.m_asReleasedPlatforms = t_kSaveData.SAVE_Arcade_Release;
            GameData.Instance.Researched.Clear();
            GameData.Instance.Researched = t_kSaveData.SAVE_Researched;

            GameData.Instance.Financials.Clear();
            GameData.Instance.Financials = t_kSaveData.SAVE_Financials;
            GameData.Instance.AmountOfCredits = t_kSaveData.SAVE_AmountOfCredits;
            GameData.Instance.AmountOfInvestments = t_kSaveData.SAVE_AmountOfInvests;
            GameData.Instance.BankBookMoney = t_kSaveData.SAVE_BBMoney;
            GameData.Instance.BankBookRent = t_kSaveData.SAVE_BBRent;

            GameData.Instance.WorkingType = t_kSaveData.SAVE_WorkingType;
            GameData.Instance.WorkingHours = t_kSaveData.SAVE_WorkingHours;
            GameData.Instance.Holidays = t_kSaveData.SAVE_Holidays;
            GameData.Instance.WorkingBonus1 = t_kSaveData.SAVE_WorkingBonus1;
            GameData.Instance.WorkingBonus2 = t_kSaveData.SAVE_WorkingBonus2;
            GameData.Instance.WorkingBonus3 = t_kSaveData.SAVE_WorkingBonus3;

            List<Engine> t_kPublicEngineList = new List<Engine>();
            foreach (SaveData_Engine t_kSaveDataEngine in t_kSaveData.SAVE_PublicEngines)
            {
                Engine t_kEngine = t_kSaveDataEngine.getEngine();
                t_kPublicEngineList.Add(t_kEngine);
            }
            GameData.Instance.PublicEngines = t_kPublicEngineList;

            List<Box> t_kBoxList = new List<Box>();
            foreach (SaveData_Box t_kSaveData_Box in t_kSaveData.SAVE_Boxes)
                t_kBoxList.Add(new Box(t_kSaveData_Box));
            GameData.Instance.Boxes = t_kBoxList;

            GameData.Instance.Companies = t_kSaveData.SAVE_Companies;

            List<Contract> t_kContractList = new List<Contract>();

            foreach (SaveData_Contract t_kSaveContract in t_kSaveData.SAVE_Contracts)
                t_kContractList.Add(new Contract(t_kSaveContract));
            GameData.Instance.Contracts = t_kContractList;

            GameData.Instance.Licenses = t_kSaveData.SAVE_Licenses;
            GameData.Instance.MessageLog = t_kSaveData.SAVE_MessageLog;

            GameData.Instance.MarketingOptions.Clear();
            foreach (SaveData_MarketingOption t_kSaveMarketingOption in t_kSaveData.SAVE_MarketingOptions)
            {
                if (t_kSaveMarketingOption.m_kProduct != null)
                {
                    Box t_kBox = new Box(t_kSaveMarketingOption.m_kProduct);
                    GameData.Instance.MarketingOptions.Add(new MarketingOption(t_kSaveMarketingOption, t_kBox));
                }
                else
                    GameData.Instance.MarketingOptions.Add(new MarketingOption(t_kSaveMarketingOption, null));
            }

            GameData.Instance.Tradefair = t_kSaveData.SAVE_Tradefair;

            GameData.Instance.GameStarted = true;
            GameData.Instance.EndlessGame = false;

            GameData.Instance.Difficulty = t_kSaveData.SAVE_Difficulty;
            GameData.Instance.CorporateAccount = t_kSaveData.SAVE_Money;
            GameData.Instance.EnemyGames = t_kSaveData.SAVE_EnemyGames;
            GameData.Instance.ChartsTrophies = t_kSaveData.SAVE_ChartsTrophies;
            GameData.Instance.BalanceSheets = t_kSaveData.SAVE_BalanceSheets;
            GameData.Instance.Reputation = t_kSaveData.SAVE_Reputation;
            GameData.Instance.CompanyName = t_kSaveData.SAVE_CompanyName;
            GameData.Instance.Logo = t_kSaveData.SAVE_CompanyLogo;

            GameData.Instance.PrivateSalaryLastChange = t_kSaveData.SAVE_PrivateSalaryLastChange;
            GameData.Instance.PrivateSalary = t_kSaveData.SAVE_PrivateSalary;
            GameData.Instance.PrivateMoney = t_kSaveData.SAVE_PrivateMoney;
            GameData.Instance.PrivateMoneyInCompany = t_kSaveData.SAVE_PrivateMoneyInCompany;

            GameData.Instance.AddOns = t_kSaveData.SAVE_AddOns;

            // saves before 1.1.0 have no home items
            if (t_kSaveData.SAVE_HomeItems == null)
            {
                #region Home Inventory
                //  ***********    Home Objects   ***********
                GameData.Instance.HomeItems.Clear();

                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Carpet, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Carpet, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CeilingLamp, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CeilingLamp, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CoffeeTable, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CoffeeTable, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CoffeeTable, 3, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CoffeeTable, 4, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CoffeeTable, 5, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.CoffeeTable, 6, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Couch, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Couch, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Couch, 3, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Couch, 4, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Couch, 5, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Cupboard, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Cupboard, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.ElectricalSupplies, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.ElectricalSupplies, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.ElectricalSupplies, 3, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.ElectricalSupplies, 4, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.ElectricalSupplies, 5, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Picture, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Picture, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Plant, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Plant, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Sideboard, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Sideboard, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Sideboard, 3, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.StandardLamp, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.StandardLamp, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.TV, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.TV, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.TV, 3, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Car, 1, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Car, 2, false));
                GameData.Instance.HomeItems.Add(new HomeItem(HomeAccessoires.Car, 3, false));
                #endregion

                if (t_kSaveData.SAVE_HomeInventory != null)
                {
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Couch && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[0];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Couch && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[1];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Couch && o.nID == 3).bBought = t_kSaveData.SAVE_HomeInventory[1];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Couch && o.nID == 4).bBought = t_kSaveData.SAVE_HomeInventory[1];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Couch && o.nID == 5).bBought = t_kSaveData.SAVE_HomeInventory[1];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.CoffeeTable && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[2];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.CoffeeTable && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[3];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.CoffeeTable && o.nID == 3).bBought = t_kSaveData.SAVE_HomeInventory[3];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.CoffeeTable && o.nID == 4).bBought = t_kSaveData.SAVE_HomeInventory[3];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.CoffeeTable && o.nID == 5).bBought = t_kSaveData.SAVE_HomeInventory[3];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Sideboard && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[4];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Sideboard && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[5];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Sideboard && o.nID == 3).bBought = t_kSaveData.SAVE_HomeInventory[6];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Cupboard && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[7];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Cupboard && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[8];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Carpet && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[9];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Carpet && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[10];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Picture && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[11];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Plant && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[12];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Plant && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[13];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.ElectricalSupplies && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[14];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.ElectricalSupplies && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[14];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.TV && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[15];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.TV && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[16];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.StandardLamp && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[17];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.CeilingLamp && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[18];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.CeilingLamp && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[19];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Car && o.nID == 1).bBought = t_kSaveData.SAVE_HomeInventory[20];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Car && o.nID == 2).bBought = t_kSaveData.SAVE_HomeInventory[21];
                    GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Car && o.nID == 3).bBought = t_kSaveData.SAVE_HomeInventory[22];
                }
            }
            else
            {
                GameData.Instance.HomeItems = t_kSaveData.SAVE_HomeItems;
            }

            GameData.Instance.Mafia = t_kSaveData.SAVE_Mafia;

            GameData.Instance.PercentageOnlineShop = t_kSaveData.SAVE_PercentageOnlineShop;
            GameData.Instance.PercentageServer = t_kSaveData.SAVE_PercentageServer;
            GameData.Instance.PercentageAntiVirus = t_kSaveData.SAVE_PercentageAntiVirus;

            GameData.Instance.UpdateOnlineShop = t_kSaveData.SAVE_UpdateOnlineShop.SaveData;
            GameData.Instance.UpdateServer = t_kSaveData.SAVE_UpdateServer.SaveData;
            GameData.Instance.UpdateAntiVirus = t_kSaveData.SAVE_UpdateAntiVirus.SaveData;

            GameData.Instance.MISSION = true;
            GameData.Instance.MISSION_NUMBER = t_kSaveData.SAVE_MissionNumber;
            GameData.Instance.MISSION_TEXT = t_kSaveData.SAVE_MissionText - 1;
            GameData.Instance.MISSION_DATA = kMissionData;

            GameData.Instance.BitchPlease = t_kSaveData.SAVE_EasterEgg;
            GameData.Instance.BitchPleased = t_kSaveData.SAVE_EasterEggCount;
            GameData.Instance.Cheater = t_kSaveData.SAVE_Cheater;

            GameData.Instance.LargeOffice = t_kSaveData.SAVE_LargeOffice;

            GameData.Instance.PR = t_kSaveData.SAVE_PR;
            GameData.Instance.PRID = t_kSaveData.SAVE_PR_ID;

            try
            {
                GameData.Instance.Character = t_kSaveData.SAVE_Character;
            }
            catch
            {
                GameData.Instance.Character = 1;
            }

            Application.LoadLevel(t_kSaveData.SAVE_ActiveScene);

            Tools.findGameObject<GameManager>("GameManager").resume();

            return true;
        }
        catch
        {
            return false;
        }
    }

    public void archiveMission(int nMissionID)
    {
        // ACHIEVEMENTS
        if (nMissionID == 5)
        {
            //tut 1
            SET_STEAM_ACHIEVEMENT("STEAM_ACHIEVEMENT_TUTORIAL");
        }
        else if (nMissionID >= 6)
        {
            //missions 1 - 24
            SET_STEAM_ACHIEVEMENT("STEAM_ACHIEVEMENT_MISSION_" + (nMissionID - 5).ToString());
        }

        showMenu(false);
        Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic = "Menu-Music";

        bool bMissionArchive = false;
        if (!Defines.MAC_GAME_STORE && !Defines.MOBILE)
        {
            if (File.Exists("missionOverview.gt2s"))
                bMissionArchive = true;

            File.Delete("missionData.gt2s");
        }
        else if (Defines.MOBILE)
        {
            if (File.Exists(Application.persistentDataPath + "/Game Tycoon 2/missionOverview.gt2s"))
                bMissionArchive = true;

            File.Delete(Application.persistentDataPath + "/Game Tycoon 2/missionData.gt2s");
        }
        else
        {
            if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Game Tycoon 2/missionOverview.gt2s"))
                bMissionArchive = true;

            File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Game Tycoon 2/missionData.gt2s");
        }

        BinaryFormatter bf = new BinaryFormatter();

        int savedIndexT = 0;
        int savedIndexM = 0;
        if (bMissionArchive)
        {
            if (!Defines.MAC_GAME_STORE && !Defines.MOBILE)
            {
            using (FileStream t_kFileStreamR = File.Open("missionOverview.gt2s", FileMode.Open))
            {
                object t_kObject = bf.Deserialize(t_kFileStreamR);

                try
                {
                    savedIndexT = (int)t_kObject;
                    savedIndexM = (int)t_kObject;
                }
                catch
                {
                    savedIndexT = int.Parse(((string)t_kObject).Split(';')[0]); savedIndexM = int.Parse(((string)t_kObject).Split(';')[1]);
                }
            }
            }
            else if (Defines.MOBILE)
            {
                using (FileStream t_kFileStreamR = File.Open(Application.persistentDataPath + "/Game Tycoon 2/missionOverview.gt2s", FileMode.Open))
                {
                    object t_kObject = bf.Deserialize(t_kFileStreamR);

                    try
                    {
                        savedIndexT = (int)t_kObject;
                        savedIndexM = (int)t_kObject;
                    }
                    catch
                    {
                        savedIndexT = int.Parse(((string)t_kObject).Split(';')[0]); savedIndexM = int.Parse(((string)t_kObject).Split(';')[1]);
                    }
                }
            }
            else
            {
                using (FileStream t_kFileStreamR = File.Open(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Game Tycoon 2/missionOverview.gt2s", FileMode.Open))
                {
                    object t_kObject = bf.Deserialize(t_kFileStreamR);

                    try
                    {
                        savedIndexT = (int)t_kObject;
                        savedIndexM = (int)t_kObject;
                    }
                    catch
                    {
                        savedIndexT = int.Parse(((string)t_kObject).Split(';')[0]); savedIndexM = int.Parse(((string)t_kObject).Split(';')[1]);
                    }
                }
            }
        }

        if (nMissionID > 5)
        {
            if (nMissionID > savedIndexM)
                savedIndexM = nMissionID;
        }
        else
        {
            if (nMissionID > savedIndexT)
                savedIndexT = nMissionID;
        }

        if (savedIndexT > 4)
            savedIndexT = 5;

        if (savedIndexM < 5)
            savedIndexM = 5;

        if (!Defines.MAC_GAME_STORE && !Defines.MOBILE)
        {
            File.Delete("missionOverview.gt2s");
        FileStream t_kFileStream = File.Open("missionOverview.gt2s", FileMode.Create);
            bf.Serialize(t_kFileStream, savedIndexT.ToString() + ";" + savedIndexM.ToString());
        t_kFileStream.Close();
    }
        else if(Defines.MOBILE)
        {
            File.Delete(Application.persistentDataPath + "/Game Tycoon 2/missionOverview.gt2s");
            FileStream t_kFileStream = File.Open(Application.persistentDataPath + "/Game Tycoon 2/missionOverview.gt2s", FileMode.Create);
            bf.Serialize(t_kFileStream, savedIndexT.ToString() + ";" + savedIndexM.ToString());
            t_kFileStream.Close();
        }
        else
        {
            File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Game Tycoon 2/missionOverview.gt2s");
            FileStream t_kFileStream = File.Open(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Game Tycoon 2/missionOverview.gt2s", FileMode.Create);
            bf.Serialize(t_kFileStream, savedIndexT.ToString() + ";" + savedIndexM.ToString());
            t_kFileStream.Close();
        }
    }

    public void archiveYear(int nYear)
    {
        BinaryFormatter bf = new BinaryFormatter();

        string t_sInput = Timeline.Instance.Year.ToString() + ";0";
        if (!Defines.MAC_GAME_STORE && !Defines.MOBILE)
        {
            if (File.Exists("startData.gt2s"))
            {
                FileStream t_kFileStreamR = File.Open("startData.gt2s", FileMode.Open);

                object t_kObject = null;
                int t_nInput = 0;
                try
                {
                    t_kObject = bf.Deserialize(t_kFileStreamR);
                    t_sInput = (string)t_kObject;
                    t_nInput = int.Parse(t_sInput.Split(';')[0]);
                }
                catch
                {
                    if (t_kObject is int)
                        t_nInput = (int)t_kObject;
                }

                if (nYear < t_nInput)
                    nYear = t_nInput;

                t_kFileStreamR.Close();
            }

            File.Delete("startData.gt2s");
            FileStream t_kFileStream = File.Open("startData.gt2s", FileMode.Create);

            bf.Serialize(t_kFileStream, nYear.ToString() + ";" + t_sInput.Split(';')[1]);

            t_kFileStream.Close();
        }
        else if (Defines.MOBILE)
        {
            if (File.Exists(Application.persistentDataPath + "/Game Tycoon 2/startData.gt2s"))
            {
                FileStream t_kFileStreamR = File.Open(Application.persistentDataPath + "/Game Tycoon 2/startData.gt2s", FileMode.Open);

                object t_kObject = null;
                int t_nInput = 0;
                try
                {
                    t_kObject = bf.Deserialize(t_kFileStreamR);
                    t_sInput = (string)t_kObject;
                    t_nInput = int.Parse(t_sInput.Split(';')[0]);
                }
                catch
                {
                    if (t_kObject is int)
                        t_nInput = (int)t_kObject;
                }

                if (nYear < t_nInput)
                    nYear = t_nInput;

                t_kFileStreamR.Close();
            }

            File.Delete(Application.persistentDataPath + "/Game Tycoon 2/startData.gt2s");
            FileStream t_kFileStream = File.Open(Application.persistentDataPath + "/Game Tycoon 2/startData.gt2s", FileMode.Create);

            bf.Serialize(t_kFileStream, nYear.ToString() + ";" + t_sInput.Split(';')[1]);

            t_kFileStream.Close();
        }
        else
        {
            // MAC
            if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Game Tycoon 2/startData.gt2s"))
            {
                FileStream t_kFileStreamR = File.Open(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Game Tycoon 2/startData.gt2s", FileMode.Open);

                object t_kObject = null;
                int t_nInput = 0;
                try
                {
                    t_kObject = bf.Deserialize(t_kFileStreamR);
                    t_sInput = (string)t_kObject;
                    t_nInput = int.Parse(t_sInput.Split(';')[0]);
                }
                catch
                {
                    if (t_kObject is int)
                        t_nInput = (int)t_kObject;
                }

                if (nYear < t_nInput)
                    nYear = t_nInput;

                t_kFileStreamR.Close();
            }

            File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Game Tycoon 2/startData.gt2s");
            FileStream t_kFileStream = File.Open(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Game Tycoon 2/startData.gt2s", FileMode.Create);

            bf.Serialize(t_kFileStream, nYear.ToString() + ";" + t_sInput.Split(';')[1]);

            t_kFileStream.Close();
        }
    }

    /*               --------------- Methods - Menu-Scripts -------              */

    public IEnumerator showMenuInfoMessage(string sMessage, float fTimeToLive = 1)
    {
        if (!m_kMenuPanel.activeSelf)
            yield break;

        if (m_bStatusFinished)
        {
            m_bStatusFinished = false;

            m_kStatus = Tools.findGameObject<Text>("Status");

            for (int i = 0; i <= sMessage.Length; i++)
            {
                if (!m_kMenuPanel.activeSelf)
                {
                    m_kStatus.text = string.Empty;
                    m_bStatusFinished = true;
                    yield break;
                }

                m_kStatus.text = sMessage.Substring(sMessage.Length - i);
              
                yield return new WaitForSeconds(0.025f);
            }
            StartCoroutine(fadeOutMenuInfoMessage(fTimeToLive));
        }
        else
        {
           yield return new WaitForEndOfFrame();
           StartCoroutine(showMenuInfoMessage(sMessage, fTimeToLive));
        }
    }

    public IEnumerator fadeOutMenuInfoMessage(float fSeconds)
    {
        yield return new WaitForSeconds(fSeconds);

        m_kStatus = Tools.findGameObject<Text>("Status");
        while (m_kStatus.text.Length != 0)
        {        
           m_kStatus.text = m_kStatus.text.Substring(1);
    
           yield return new WaitForSeconds(0.025f);
        }

        m_bStatusFinished = true;
    }

    /*               --------------- Methods - PlatformData -------              */

    public String getSystemName(ProductPlatform ePlatform, int nSystem)
    {
        switch (ePlatform)
        {
            case ProductPlatform.PC: return Pc.getName(nSystem);
            case ProductPlatform.Console: return Console.getName(nSystem);
            case ProductPlatform.Handheld: return HandHeld.getName(nSystem);
            case ProductPlatform.Smartphone: return Smartphone.getName(nSystem);
            case ProductPlatform.Arcade: return Arcade.getName(nSystem);
        }

        return string.Empty;
    }

    /*               --------------- Methods - Inputs -------              */

    public void startCheatClearing()
    {
        StartCoroutine(m_kInputHandler.setCheatsToDefaultE());
    }

    public void startCreatingShareCo()
    {
        StartCoroutine(GameData.Instance.createNewShare());
    }

    public bool SET_STEAM_ACHIEVEMENT(String sName)
    {
        if (!GameData.Instance.Cheater)
        {
#if STEAMWORKS_DLL || LINUX
            try
            {
                bool achUncheck = false;

                if (SteamManager.Initialized)
                {
                    Steamworks.SteamUserStats.GetAchievement(sName, out achUncheck);

                    if (!achUncheck)
                    {
                        Steamworks.SteamUserStats.SetAchievement(sName);
                        Steamworks.SteamUserStats.StoreStats();
                        Steamworks.SteamAPI.RunCallbacks();
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
#endif
        }
        return false;
    }

    public void highlightHotspots(bool bShow)
    {
        
        HighlightMe[] t_kHighlights = GameObject.FindObjectsOfType<HighlightMe>();

        try
        {
            foreach (var t_kHighlight in t_kHighlights)
            {
                if (bShow)
                    t_kHighlight.OnMouseOver();
                else
                    t_kHighlight.OnMouseExit();
            }

            Button[] t_kButtons = GameObject.FindObjectsOfType<Button>();

            foreach (var t_kButton in t_kButtons)
            {
                if (bShow)
                    t_kButton.OnPointerEnter(new PointerEventData(EventSystem.current));
                else
                    t_kButton.OnPointerExit(new PointerEventData(EventSystem.current));
            }
        }
        catch
        {
        }
    }    
}
