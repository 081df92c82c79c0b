/*
 * Fills the panels of a university screen: an employee board of up to six candidates, genre and
 * platform popularity bars with fading trend arrows, and a detail view of released products.
 * initializeGames collects released boxes, own games and enemy products into three lists. It
 * encodes each entry as a "kind-index" key ("0-" box, "1-" game, "2-" enemy), and the scroll list
 * hands these keys back to onGame. onGame clears the detail labels, fills them from the chosen
 * product, records the active game or box, and then either builds the technology feedback list
 * through initializeGameTechs or hands off to the University object. Each popularity bar is
 * animated by a setFillAmount coroutine, which starts its own setTrend coroutine; platform rows
 * are stacked by passing a running Y offset from section to section.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class UniversityGuiHelper : MonoBehaviour
{
    public Text m_kHeadline;
    public EmployeeNode[] akEmployeeNodes;
    public Text m_kGenreHeadline;
    public MagazineEntry[] kGenreEntries;
    public Text m_kLbDetailGenreHeader;
    public Text m_kLbDetailGenreDesc;
    public Image m_kImgDetailGenreLogo;
    public Text kPlatformHeadline;
    public GameObject kPlatforms;
    public Button m_kBtnTechInfo;
    public Text m_kLbReleaseYear;
    public TechScrollList m_kReleasedGames;
    public Transform m_kReleasedGamesParent;
    public GameFeedbackScrollList m_kFeedbackList;
    public Transform m_kFeedbackListParent;
    public Toggle m_kFirstTechToggle;
    public Image m_kImgGameIngame;
    public Text m_kLbGameCompanyName;
    public Text m_kLbGameTitle;
    public Text[] m_akLbGameFeatures;
    public Text m_kLbGameGenreContent;
    public Text m_kLbGameSystemContent;
    public Text m_kLbGameQuality;
    public Text m_kLbGameQualityContent;
    public Text m_kLbGameBugs;
    public Text m_kLbGameBugsContent;
    public Text m_kLbGameTotalScore;

    /// <summary>
    /// Set by onGame to the selected own game ("1-" key) and to null for boxes and enemy products;
    /// initializeGameTechs reads it only when m_kActiveBox is null.
    /// </summary>
    private Game m_kActiveGame;

    /// <summary>
    /// Set by onGame only for a box ("0-" key); when it is non-null, initializeGameTechs builds
    /// feedback from the box instead of m_kActiveGame.
    /// </summary>
    private Box m_kActiveBox;

    /// <summary>
    /// Released boxes in GameData order; the number after "0-" in a key is an index into this list,
    /// not into GameData.Instance.Boxes.
    /// </summary>
    private List<Box> m_akReleasedBoxes = new List<Box>();

    /// <summary>
    /// Released own games; the number after "1-" in a key indexes this filtered list.
    /// </summary>
    private List<Game> m_akReleasedGames = new List<Game>();

    /// <summary>
    /// Every enemy product, copied in GameData order, so the number after "2-" is also its index in
    /// GameData.Instance.EnemyGames.
    /// </summary>
    private List<EnemyProduct> m_akEnemyProducts = new List<EnemyProduct>();

    /// <summary>
    /// Selection keys in the order boxes, then games, then enemy products; initializeGames selects
    /// the first one after rebuilding.
    /// </summary>
    private List<string> asReleasedProducts = new List<string>();

    /// <summary>
    /// nID 0, 1 and 2 pick the programmer, graphics artist and sound designer pools; any other
    /// value leaves the headline and the nodes unchanged. The headline must be set before the nodes
    /// are filled, because each node's Position label appends m_kHeadline.text.
    /// </summary>
    public void initializeEmployeeBoard(int nID)
    {
        switch (nID)
        {
            case 0:
                {
                    m_kHeadline.text = Texts.University("Programmer");
                    initializeEmployeeNodes(GameData.Instance.AvailableProgrammer);
                    break;
                }

            case 1:
                {
                    m_kHeadline.text = Texts.University("Graphics Artist");
                    initializeEmployeeNodes(GameData.Instance.AvailableGraphicArtists);
                    break;
                }

            case 2:
                {
                    m_kHeadline.text = Texts.University("Sound Designer");
                    initializeEmployeeNodes(GameData.Instance.AvailableSoundDesigner);
                    break;
                }
        }
    }

    /// <summary>
    /// Shows at most six candidates, one per node; for example, 4 employees fill nodes 0 to 3 and
    /// leave nodes 4 and 5 hidden. akEmployeeNodes needs at least six entries, because the hiding
    /// loop always indexes 0 to 5.
    /// </summary>
    private void initializeEmployeeNodes(List<Employee> akEmployees)
    {
        // Both star sprites are loaded once per call and shared by every star image on every node.
        Sprite _filled = (Sprite)Resources.Load("Textures/Employees/star_gold", typeof(Sprite));
        Sprite _unfilled = (Sprite)Resources.Load("Textures/Employees/star_grey", typeof(Sprite));
        // All six nodes are hidden first, so that nodes left over from a larger pool shown earlier
        // do not stay visible.
        for (int i = 0; i < 6; i++)
        {
            akEmployeeNodes[i].gameObject.SetActive(false);
        }
        // The bound is the smaller of 6 and akEmployees.Count, so an empty pool leaves every node
        // hidden.
        for (int i = 0; i < ((6 > akEmployees.Count) ? akEmployees.Count : 6); i++)
        {
            akEmployeeNodes[i].Name.text = akEmployees[i].Name;
            akEmployeeNodes[i].Birthday.text = akEmployees[i].Age + " " + Texts.University("Years");
            // The Position enum's integer value is used as a Misc text key, and the board headline
            // is appended after it.
            akEmployeeNodes[i].Position.text = Texts.Misc(((int)akEmployees[i].Position).ToString()) + " " + m_kHeadline.text;
            akEmployeeNodes[i].Money.text = Texts.Misc("8") + ":";
            // The wage suffix depends on the contract: Employee adds a second text after the same
            // suffix Freelancer uses, and Projectbased uses its own suffix. Any other contract
            // value leaves MoneyContent with its previous text.
            if (akEmployees[i].Contract == EmployeeContract.Freelancer)
                akEmployeeNodes[i].MoneyContent.text = Tools.getMoneyNumber(akEmployees[i].Wage.ToString(), 0) + " / " + Texts.Misc("15");                else if (akEmployees[i].Contract == EmployeeContract.Employee)
                akEmployeeNodes[i].MoneyContent.text = Tools.getMoneyNumber(akEmployees[i].Wage.ToString(), 0) + " / " + Texts.Misc("15") + " + " + Texts.Misc("17");                else if (akEmployees[i].Contract == EmployeeContract.Projectbased)
                akEmployeeNodes[i].MoneyContent.text = Tools.getMoneyNumber(akEmployees[i].Wage.ToString(), 0) + " / " + Texts.Misc("16");
            akEmployeeNodes[i].Quality.text = Texts.Misc("9") + ":";
            akEmployeeNodes[i].Speed.text = Texts.Misc("10") + ":";
            // Every quality star is reset to grey, then the first Quality stars are set to gold;
            // Quality 3 on five stars gives three gold and two grey. Quality is therefore expected
            // to lie between 0 and the number of star images.
            for (int j = 0; j < akEmployeeNodes[i].QualityStars.Length; j++)
            {
                akEmployeeNodes[i].QualityStars[j].sprite = _unfilled;
            }
            for (int j = 0; j < akEmployees[i].Quality; j++)
            {
                akEmployeeNodes[i].QualityStars[j].sprite = _filled;
            }
            // Speed stars follow the same reset-then-fill rule, with Speed as the count of gold
            // stars.
            for (int j = 0; j < akEmployeeNodes[i].SpeedStars.Length; j++)
            {
                akEmployeeNodes[i].SpeedStars[j].sprite = _unfilled;
            }
            for (int j = 0; j < akEmployees[i].Speed; j++)
            {
                akEmployeeNodes[i].SpeedStars[j].sprite = _filled;
            }
            // The contract label uses key 11, and the value uses key 11 plus the contract's enum
            // value, so a contract value of 2 reads key "13".
            akEmployeeNodes[i].Contract.text = Texts.Misc("11") + ":";
            akEmployeeNodes[i].ContractContent.text = Texts.Misc((11 + (int)akEmployees[i]
                .Contract).ToString());
            // The node is activated only after all of its labels and stars are filled.
            akEmployeeNodes[i].gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// The platform coroutine is started first. The genre bars are then reset to an empty fill,
    /// because setFillAmount only ever raises fillAmount and would otherwise start from the
    /// previous value.
    /// </summary>
    public void initializeGenres()
    {
        //show platform stuff
        StartCoroutine(initializePlatforms());
        //show genre stuff
        m_kGenreHeadline.text = Texts.University("Popularity of the genres in this year");
        for (int i = 0; i < kGenreEntries.Length; i++)
        {
            // Genre IDs are 1-based: entry i shows genre i + 1, and the same ID is used as the row
            // key in the parser below.
            kGenreEntries[i].kTitle.text = Texts.Genre((i + 1).ToString());
            kGenreEntries[i].kProgress.fillAmount = 0;
        }
        // Column 1 of each genre row holds comma-separated "year:percent" pairs.
        Parser _parser = new Parser(Tools.loadRessource<TextAsset>("Data/Genres/Genres"), Defines.Genres.DataColumns);
        for (int i = 0; (i < kGenreEntries.Length); i++)
        {
            // The row key matches the title key, so entry i reads the popularity of genre i + 1.
            string sPopularity = _parser.text((i + 1).ToString(), 1);
            string[] asPairs = Regex.Split(sPopularity, ",");
            int nCurrentProcent = 0;
           int nNextProcent = 0;
            // Pairs are read in order: the last pair whose year is not after this year sets
            // nCurrentProcent, and the last pair not after next year sets nNextProcent. With
            // "1980:20,1985:50" in 1984, the current value is 20 and the next is 50, giving a bar
            // of 0.2 and an upward trend. If no pair qualifies, both stay 0 and the trend is flat.
            for (int j = 0; j < asPairs.Length; j++)
            {
                string[] asPair = Regex.Split(asPairs[j], ":");
 
                if (Convert.ToInt32(asPair[0]) <= Timeline.Instance.Year)
                    nCurrentProcent = Convert.ToInt32(asPair[1]);
                if (Convert.ToInt32(asPair[0]) <= Timeline.Instance.Year + 1)
                    nNextProcent = Convert.ToInt32(asPair[1]);
            }
            // The trend indicator is 0 when the two values are equal, 1 when next year is higher
            // and -1 when it is lower; the bar target is the current percent times 0.01.
            if (nCurrentProcent == nNextProcent)
                StartCoroutine(setFillAmount(kGenreEntries[i], nCurrentProcent * 0.01f, 0));            else if (nCurrentProcent < nNextProcent)
                StartCoroutine(setFillAmount(kGenreEntries[i], nCurrentProcent * 0.01f, 1));            else
                StartCoroutine(setFillAmount(kGenreEntries[i], nCurrentProcent * 0.01f, -1));
        }
    }

    /// <summary>
    /// All the work runs before the single yield, so StartCoroutine completes it during the call
    /// itself. The platform rows therefore exist as soon as initializeGenres continues.
    /// </summary>
    public IEnumerator initializePlatforms()
    {
        kPlatformHeadline.text = Texts.University("Popularity of the platforms in this year");
        if (kPlatforms.transform.GetComponentsInChildren<MagazineEntry>().Length != 0)
        {
    
            // Destroy takes effect at the end of the frame, so the old rows remain children until
            // then, while new rows are added in the same call.
            foreach (MagazineEntry kEntry in kPlatforms.transform.GetComponentsInChildren<MagazineEntry>())
            {
                Destroy(kEntry.gameObject);
            }
        }
     

        // The running Y offset starts at 0 and moves downward. Each section returns its lowest
        // row, so the call order below is the top-to-bottom order of the sections.
        float fLastPosition = 0f;

        fLastPosition = initializePlatformDetails(ProductPlatform.PC, fLastPosition);
        fLastPosition = initializePlatformDetails(ProductPlatform.Console, fLastPosition);
        fLastPosition = initializePlatformDetails(ProductPlatform.Handheld, fLastPosition);
        fLastPosition = initializePlatformDetails(ProductPlatform.Smartphone, fLastPosition);
        fLastPosition = initializePlatformDetails(ProductPlatform.Browser, fLastPosition);
        fLastPosition = initializePlatformDetails(ProductPlatform.Arcade, fLastPosition);
        yield return null;
    }

    /// <summary>
    /// Starts the trend arrow in parallel, then raises the fill by 0.01 roughly every 0.01 seconds
    /// until it reaches fMax; a target of 0.4 from an empty bar takes about 40 steps. The fill is
    /// never lowered, so a bar that is already at or above fMax is left as it is.
    /// </summary>
    public IEnumerator setFillAmount(MagazineEntry kEntry, float fMax, int nTrendIndicator)
    {
        StartCoroutine(setTrend(kEntry, nTrendIndicator));
        while ((kEntry.kProgress.fillAmount < fMax))
        {
            kEntry.kProgress.fillAmount += 0.01f;
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Picks the down, flat or up arrow for -1, 0 or 1; any other value keeps the sprite that is
    /// already set. The arrow is shown fully transparent, waits one second, then fades in by 0.02
    /// alpha per step, reaching full opacity after about fifty steps.
    /// </summary>
    private IEnumerator setTrend(MagazineEntry kEntry, int nTrendIndicator)
    {
        // The arrow is activated before the delay, so it is already in place, though invisible,
        // while the bar starts filling.
        kEntry.kTrend.gameObject.SetActive(true);
        float fAlpha = 0f;
        kEntry.kTrend.color = new Color(1f, 1f, 1f, 0f);
        switch (nTrendIndicator)
        {
            case -1:
                {
                    kEntry.kTrend.sprite = (Sprite)Resources.Load("Textures/_HelperGraphics/TrendDown", typeof(Sprite));
                    break;
                }

            case 0:
                {
                    kEntry.kTrend.sprite = (Sprite)Resources.Load("Textures/_HelperGraphics/TrendMiddle", typeof(Sprite));
                    break;
                }

            case 1:
                {
                    kEntry.kTrend.sprite = (Sprite)Resources.Load("Textures/_HelperGraphics/TrendUp", typeof(Sprite));
                    break;
                }
        }
        yield return new WaitForSeconds(1f);
        while ((kEntry.kTrend.color.a < 1.0f))
        {
            // The alpha is applied before it is raised, so the first visible step is still 0 and
            // the loop ends once the applied alpha reaches 1.
            kEntry.kTrend.color = new Color(1f, 1f, 1f, fAlpha);
            fAlpha += 0.02f;
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// The same numeric genre ID keys the header text, the description row and the logo's resource
    /// path.
    /// </summary>
    public void initializeGenreDetails(int nGenreID)
    {
        m_kLbDetailGenreHeader.text = Texts.Genre(nGenreID.ToString());
        m_kLbDetailGenreDesc.text = getGenreDesc(nGenreID.ToString());
        m_kImgDetailGenreLogo.sprite = Resources.Load<Sprite>("Textures/Buttons/Genre/" + nGenreID.ToString());
    }

    /// <summary>
    /// Adds one section to the platform panel and returns the new lowest Y. A header row goes 42
    /// below fY and each platform name row another 28 below; starting at 0 with two names gives
    /// rows at -42, -70 and -98, and -98 is returned. A section with no data creates nothing and
    /// returns fY unchanged.
    /// </summary>
    public float initializePlatformDetails(ProductPlatform ePlatformType, float fY)
    {
        string sTitle = string.Empty;
        List<string> asNames = new List<string>();
        List<string[]> asData = new List<string[]>();
        switch (ePlatformType)
        {
            case ProductPlatform.PC:
                {
                sTitle = Texts.Office("PC");
                    // Names and data come from the same platform object, and row i of asData is
                    // read for name i, so both lists must line up by index.
                    asNames = Tools.findGameObject<GameManager>("GameManager").Pc.availableNames();
                    asData = Tools.findGameObject<GameManager>("GameManager").Pc.availableData();
                    break;
                }

            case ProductPlatform.Console:
                {
                sTitle = Texts.Office("Console");
                    asNames = Tools.findGameObject<GameManager>("GameManager").Console.availableNames();
                    asData = Tools.findGameObject<GameManager>("GameManager").Console.availableData();
                    break;
                }

            case ProductPlatform.Handheld:
                {
                sTitle = Texts.Office("Handheld");
                    asNames = Tools.findGameObject<GameManager>("GameManager").HandHeld.availableNames();
                    asData = Tools.findGameObject<GameManager>("GameManager").HandHeld.availableData();
                    break;
                }

            case ProductPlatform.Smartphone:
                {
                sTitle = Texts.Office("Smartphone");
                    asNames = Tools.findGameObject<GameManager>("GameManager").Smartphone.availableNames();
                    asData = Tools.findGameObject<GameManager>("GameManager").Smartphone.availableData();
                    break;
                }

            case ProductPlatform.Browser:
                {
                sTitle = Texts.Office("Browser");
                    asNames = Tools.findGameObject<GameManager>("GameManager").BrowserPlatform.availableNames();
                    asData = Tools.findGameObject<GameManager>("GameManager").BrowserPlatform.availableData();
                    // The Browser data is cleared here, so the count check below always returns
                    // early and the Browser section never adds rows.
                    asData.Clear();
                    break;
                }

            case ProductPlatform.Arcade:
                {
                sTitle = Texts.Office("Arcade");
                    asNames = Tools.findGameObject<GameManager>("GameManager").Arcade.availableNames();
                    asData = Tools.findGameObject<GameManager>("GameManager").Arcade.availableData();
                    break;
                }
        }
        // Platforms with no data add no header and do not move the offset.
        if (asData.Count <= 0)
            return fY;

        // The header row reuses the magazine prefab with its progress bar hidden and the title in
        // bold italics.
        GameObject _go = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/GoMagazine", typeof(GameObject)));
        MagazineEntry _magEntry = _go.GetComponent<MagazineEntry>();
        _magEntry.kTitle.text = sTitle;
        _magEntry.kTitle.fontStyle = FontStyle.BoldAndItalic;
        // Assigning transform.parent keeps the world transform. The anchored position, size and
        // local scale are therefore set explicitly afterwards, so the row sits at the intended
        // offset inside the panel.
        _magEntry.transform.parent = kPlatforms.transform;
        fY -= 42;
        _magEntry.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, fY);
        _magEntry.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 28f);
        _magEntry.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        _magEntry.kProgressbar.SetActive(false);
        // One bar row per platform name; asData must hold at least as many rows as asNames has
        // names.
        for (int i = 0; i < asNames.Count; i++)
        {
            GameObject _go2 = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/GoMagazine", typeof(GameObject)));
            MagazineEntry _magEntry2 = _go2.GetComponent<MagazineEntry>();
            // The leading spaces indent each platform name under its section header.
            _magEntry2.kTitle.text = "     " + asNames[i];
            _magEntry2.kProgressbar.SetActive(true);

            float _currentPoints = 0f;
            float _nextPoints = 0f;

            // The popularity cell of asData[i] holds "year:points" pairs separated by commas, e.g. "1990:40,1995:60",
            // read like the genres: the last pair not after this year gives the bar, the last pair
            // not after next year the trend; in 1994 the bar is 0.4 and the trend is up.
            for (int j = 0; j < asData[i][Defines.Platform.Popularity].Split(',').Length; j++)
            {
                // The cell is split again on every pass. If no pair qualifies, both values stay 0,
                // giving an empty bar and a flat trend.
                if (int.Parse(asData[i][Defines.Platform.Popularity].Split(',')[j].Split(':')[0]) <= Timeline.Instance.Time.Year)
                {
                    _currentPoints = float.Parse(asData[i][Defines.Platform.Popularity].Split(',')[j].Split(':')[1]);
                    _currentPoints = _currentPoints * 0.01f;
                }
                if (int.Parse(asData[i][Defines.Platform.Popularity].Split(',')[j].Split(':')[0]) <= Timeline.Instance.Time.Year + 1)
                {
                    _nextPoints = float.Parse(asData[i][Defines.Platform.Popularity].Split(',')[j].Split(':')[1]);
                }
            }

            // _currentPoints is already scaled by 0.01 but _nextPoints is raw, so the comparison
            // scales it to the same scale.
            if (_currentPoints == (_nextPoints * 0.01f))
                StartCoroutine(setFillAmount(_magEntry2, _currentPoints, 0));            else if (_currentPoints < (_nextPoints * 0.01f))
                StartCoroutine(setFillAmount(_magEntry2, _currentPoints, 1));            else
                StartCoroutine(setFillAmount(_magEntry2, _currentPoints, -1));
            // Each row is parented and then placed 28 below the previous one, matching its 28-unit
            // height.
            _magEntry2.transform.parent = kPlatforms.transform;
            fY -= 28;
            _magEntry2.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, fY);
            _magEntry2.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 28f);
            _magEntry2.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);

        }
        // The returned offset becomes the starting point for the next platform section.
        return fY;
    }

    /// <summary>
    /// Rebuilds the product list. The old list and all four collections are cleared only when a
    /// previous scroll list exists; on the first call they are still the empty lists created at
    /// their declarations.
    /// </summary>
    public void initializeGames()
    {
        if (m_kReleasedGames != null)
        {
            m_kReleasedGames.clear();
            asReleasedProducts.Clear();
            m_akReleasedBoxes.Clear();
            m_akReleasedGames.Clear();
            m_akEnemyProducts.Clear();
        }
        for (int i = 0; i < GameData.Instance.Boxes.Count; i++)
        {
            // A box counts as released once its state is Marketing or later and its bRelease flag
            // is set.
            if (GameData.Instance.Boxes[i].eState >= ProductionState.Marketing &&
                GameData.Instance.Boxes[i].bRelease)
            {
                m_akReleasedBoxes.Add(GameData.Instance.Boxes[i]);
                // The index is the box's position in the filtered list: if Boxes[0] is skipped and
                // Boxes[1] is kept, the key is "0-0".
                asReleasedProducts.Add("0-" + (m_akReleasedBoxes.Count - 1).ToString());
            }
        }
        for (int i = 0; i < GameData.Instance.Games.Count; i++)
        {
            // Only published, online and mobile/browser games are listed, so onGame's game branch
            // always sees one of these three states.
            if (GameData.Instance.Games[i].State == State.Published ||
                GameData.Instance.Games[i].State == State.Online ||
                GameData.Instance.Games[i].State == State.MobileBrowser)
            {
                m_akReleasedGames.Add(GameData.Instance.Games[i]);
                asReleasedProducts.Add("1-" + (m_akReleasedGames.Count - 1).ToString());
            }
        }
        for (int i = 0; i < GameData.Instance.EnemyGames.Count; i++)
        {
            m_akEnemyProducts.Add(GameData.Instance.EnemyGames[i]);
            // The loop index can be used directly, because every enemy game is added.
            asReleasedProducts.Add("2-" + i.ToString());
        }
        // The scroll list reports a selected entry by its key, which is forwarded to onGame.
        m_kReleasedGames = new TechScrollList(m_akReleasedBoxes, m_akReleasedGames, m_akEnemyProducts, m_kReleasedGamesParent, new Action<string>((string sArgs) => onGame(sArgs)));
        // The detail panel is cleared first; it stays empty when there is nothing to select,
        // otherwise the first key is shown.
        onGame(string.Empty, true);
        if (asReleasedProducts.Count != 0)
        {
            onGame(asReleasedProducts[0]);
        }
    }
    
    /// <summary>
    /// The integer is cast to FeatureTechnology to pick which technology's feedback is listed. A
    /// selected box takes precedence over a game, and one of the two must be set, because the game
    /// path calls releaseDate on m_kActiveGame.
    /// </summary>
    public void initializeGameTechs(int _nTechnology)
    {
        if (m_kFeedbackList != null)
        {
            // The previous feedback list is cleared before it is replaced.
            m_kFeedbackList.clear();
        }
        if (m_kActiveBox == null) //gameTech
        {
            // For a game, the year shown comes from its release date; for a box, from its stored
            // release year.
            m_kFeedbackList = new GameFeedbackScrollList(m_kActiveGame, (FeatureTechnology)_nTechnology, m_kFeedbackListParent);
            m_kLbReleaseYear.text = m_kActiveGame.releaseDate().Year.ToString();
        }
        else
        {
            m_kFeedbackList = new GameFeedbackScrollList(m_kActiveBox, (FeatureTechnology)_nTechnology, m_kFeedbackListParent);
            m_kLbReleaseYear.text = m_kActiveBox.nReleaseYear.ToString();
        }
    }

    public void deinitializeGameTechs()
    {
        // Switches the technology toggles back to the first one.
        m_kFirstTechToggle.isOn = true;
    }

    public string getGenreDesc(string sID)
    {
        // The description asset is loaded and parsed again on every call.
        TextAsset _descAssets = (TextAsset)Resources.Load("Localization/Genres/GenresDescriptions", typeof(TextAsset));
        Parser _descParser = new Parser(_descAssets, Defines.Genres.DescriptionLocalizationColumns);

        // The column index is the language number plus one, so language 0 reads column 1.
        return _descParser.text(sID, GameData.Instance.Language + 1);
    }

    /// <summary>
    /// sArgs is a "kind-index" key: "2" selects an enemy product, "1" an own game, and any other
    /// kind is treated as a box. Every label is cleared and every feature row hidden first; with
    /// bSetToDefault the method stops there, which is how initializeGames blanks the panel before
    /// any selection.
    /// </summary>
    public void onGame(string sArgs, bool bSetToDefault = false)
    {
        m_kImgGameIngame.gameObject.SetActive(false);
        m_kLbGameTitle.text = string.Empty;
        foreach (Text kLbFeature in m_akLbGameFeatures)
        {
            kLbFeature.text = string.Empty;
            kLbFeature.transform.parent.gameObject.SetActive(false);
        }
        m_kLbGameCompanyName.text = string.Empty;
        m_kLbGameGenreContent.text = string.Empty;
        m_kLbGameSystemContent.text = string.Empty;
        m_kLbGameQuality.text = string.Empty;
        m_kLbGameQualityContent.text = string.Empty;
        m_kLbGameBugs.text = string.Empty;
        m_kLbGameBugsContent.text = string.Empty;
        m_kLbGameTotalScore.text = string.Empty;
        if (bSetToDefault)
            return;

        m_kReleasedGames.setActive2(sArgs);

        m_kLbGameQuality.text = Texts.University("Quality") + ":";
        m_kLbGameBugs.text = Texts.University("Bugs") + ":";
        List<string> asSellingPoints = new List<string>();
        // The technology button is enabled by default and disabled only for enemy products, which
        // have no game or box for initializeGameTechs.
        m_kBtnTechInfo.interactable = true;
        if (sArgs.Split('-')[0] == "2") //enemy game
        {
            m_kActiveGame = null;
            m_kActiveBox = null;
            m_kBtnTechInfo.interactable = false;

            m_kImgGameIngame.gameObject.SetActive(true);
            // Screenshot choice: before 1990 it is always Retro; from 1990 to 2009, Resolution 2
            // gives Modern and anything else Retro; from 2010, 2 gives HD, 1 gives Modern and
            // anything else Retro. For example, 2005 with Resolution 2 shows Modern.
            if (Timeline.Instance.Year < 1990)
            {
                m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Retro/" + ((int)m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].Genre).ToString(), typeof(Sprite));
            }
            else if (Timeline.Instance.Year < 2010)
            {
                if (m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].Resolution == 2)
                {
                    m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Modern/" + ((int)m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].Genre).ToString(), typeof(Sprite));
                }
                else
                    m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Retro/" + ((int)m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].Genre).ToString(), typeof(Sprite));
            }

            else if (m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].Resolution == 2)
            {
                m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/HD/" + ((int)m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].Genre).ToString(), typeof(Sprite));
            }
            else if (m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].Resolution == 1)
            {
                m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Modern/" + ((int)m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].Genre).ToString(), typeof(Sprite));
            }
            else
                m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Retro/" + ((int)m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].Genre).ToString(), typeof(Sprite));


            m_kLbGameCompanyName.text = m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].CompanyName;
            m_kLbGameTitle.text = m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].Name;
            m_kLbGameSystemContent.text = Tools.findGameObject<GameManager>("GameManager").getSystemName(m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].Platform, m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].System);
            m_kLbGameGenreContent.text = Texts.Genre(((int)m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].Genre).ToString());
            // Quality and bugs are formatted with no decimals and a "% " prefix.
            m_kLbGameQualityContent.text = "% " + Tools.getMoneyNumber(m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].calculateGameQuality().ToString("0"), 0, true);
            m_kLbGameBugsContent.text = "% " + Tools.getMoneyNumber(m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].Bugs.ToString("0"), 0, true);
            // The rating is scaled by 100 and truncated toward zero, so 0.876 shows as 87.
            m_kLbGameTotalScore.text =((int) (m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].calculateGameRating()*100f)).ToString();


            if (m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].getHighResolution())
            {
                asSellingPoints.Add(Texts.University("High resolution"));
            }
            // The threshold is strict, so a technology value of exactly 90 adds no selling point.
            if (m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].getTechnology() > 90)
            {
                asSellingPoints.Add(Texts.University("Innovative technology"));
            }
            if (m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].getCopyProtection())
            {
                asSellingPoints.Add(Texts.University("Good copy protection"));
            }
            // "NONE" marks a product without a license; any other value is shown after the label.
            if (m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].getLicense() != "NONE")
            {
                asSellingPoints.Add(Texts.University("License") + ": " + m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].getLicense());
            }
            if (m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].getMultiplayer())
            {
                asSellingPoints.Add(Texts.University("Multiplayer mode"));
            }
            // More than two languages counts as multilingual; three languages shows the count 3.
            if (m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].Languages > 2)
            {
                asSellingPoints.Add(Texts.University("Multilingual") + ": " + m_akEnemyProducts[int.Parse(sArgs.Split('-')[1])].Languages + " " + Texts.University("languages"));
            }
        }
        else if (sArgs.Split('-')[0] == "1")
        {
            // The game is stored so that initializeGameTechs can build its feedback list, and the
            // box is cleared so that it does not take precedence.
            m_kActiveGame = m_akReleasedGames[int.Parse(sArgs.Split('-')[1])];
            m_kActiveBox = null;
            m_kImgGameIngame.gameObject.SetActive(true);

            if (Timeline.Instance.Year < 1990)
            {
                m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Retro/" + ((int)m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Genre).ToString(), typeof(Sprite));
            }
            else if (Timeline.Instance.Year < 2010)
            {
                if (m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Resolution == 2)
                {
                    m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Modern/" + ((int)m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Genre).ToString(), typeof(Sprite));
                }
                else
                    m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Retro/" + ((int)m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Genre).ToString(), typeof(Sprite));
            }

            else if (m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Resolution == 2)
            {
                m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/HD/" + ((int)m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Genre).ToString(), typeof(Sprite));
            }
            else if (m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Resolution == 1)
            {
                m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Modern/" + ((int)m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Genre).ToString(), typeof(Sprite));
            }
            else
                m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Retro/" + ((int)m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Genre).ToString(), typeof(Sprite));


            // Title and system are set only inside these branches. A published game whose
            // publisher has no system and whose platform lists are all empty keeps both labels
            // blank.
            if (m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].State == State.MobileBrowser) //appstore
            {
                m_kLbGameTitle.text = m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Name;
                m_kLbGameSystemContent.text = Texts.University("App");
            }
            else if (m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].State == State.Online) // onlinegames
            {
                m_kLbGameTitle.text = m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Name;
                m_kLbGameSystemContent.text = Texts.University("Online");
            }
            else if (m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].State == State.Published) // singleplayer
            {
                if (m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Publisher.nSystem == -1) // Publisher is empty
                {
                    // The first platform entry with at least one system, in the collection's
                    // enumeration order, supplies the system name from its first system.
                    foreach (KeyValuePair<int, List<int>> entry in m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Platforms)
                    {
                        if (entry.Value.Count > 0)
                        {
                            m_kLbGameTitle.text = m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Name;
                            m_kLbGameSystemContent.text = Tools.findGameObject<GameManager>("GameManager").getSystemName((ProductPlatform)entry.Key, entry.Value[0]);
                            break;
                        }
                    }
                }
                else
                {
                    m_kLbGameTitle.text = m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Name;
                    m_kLbGameSystemContent.text = Tools.findGameObject<GameManager>("GameManager").getSystemName(m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Publisher.ePlatform, m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Publisher.nSystem);
                }
            }
            // Own games and boxes always show the player's company name.
            m_kLbGameCompanyName.text = GameData.Instance.CompanyName;
            m_kLbGameGenreContent.text = Texts.Genre(((int)m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Genre).ToString());
            m_kLbGameQualityContent.text = "% " + Tools.getMoneyNumber(m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].calculateGameQuality().ToString("0"), 0, true);
            m_kLbGameBugsContent.text = "% " + Tools.getMoneyNumber(m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Bugs.ToString("0"), 0, true);
            m_kLbGameTotalScore.text =((int) (m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].calculateGameRating()*100f)).ToString();



            if (m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].getHighResolution())
            {
                asSellingPoints.Add(Texts.University("High resolution"));
            }
            if (m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].getTechnology() > 90)
            {
                asSellingPoints.Add(Texts.University("Innovative technology"));
            }
            if (m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].getCopyProtection())
            {
                asSellingPoints.Add(Texts.University("Good copy protection"));
            }
            if (m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].getLicense() != "NONE")
            {
                asSellingPoints.Add(Texts.University("License") + ": " + m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].getLicense());
            }
            if (m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].getMultiplayer())
            {
                asSellingPoints.Add(Texts.University("Multiplayer mode"));
            }
            if (m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Languages > 2)
            {
                asSellingPoints.Add(Texts.University("Multilingual") + ": " + m_akReleasedGames[int.Parse(sArgs.Split('-')[1])].Languages + " " + Texts.University("languages"));
            }
        }
        else
        {
            m_kActiveGame = null;
            // The box is stored and the game cleared, so initializeGameTechs uses the box.
            m_kActiveBox = m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])];
            m_kImgGameIngame.gameObject.SetActive(true);
            if (Timeline.Instance.Year < 1990)
            {
                // Box screenshots use the genre of the first included product, so a box needs at
                // least one product.
                m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Retro/" + ((int)m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].akIncludedProducts[0].Genre).ToString(), typeof(Sprite));
            }
            else if (Timeline.Instance.Year < 2010)
            {

                // Boxes compare getResolutionValue with >= rather than equality, so any value of 2
                // or more counts as HD from 2010 on.
                if (m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].getResolutionValue() >= 2)
                {
                    m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Modern/" + ((int)m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].akIncludedProducts[0].Genre).ToString(), typeof(Sprite));
                }
                else
                    m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Retro/" + ((int)m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].akIncludedProducts[0].Genre).ToString(), typeof(Sprite));
            }
            else if (m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].getResolutionValue() >= 2)
            {
                m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/HD/" + ((int)m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].akIncludedProducts[0].Genre).ToString(), typeof(Sprite));
            }
            else if (m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].getResolutionValue() >= 1)
            {
                m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Modern/" + ((int)m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].akIncludedProducts[0].Genre).ToString(), typeof(Sprite));
            }
            else
                m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Retro/" + ((int)m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].akIncludedProducts[0].Genre).ToString(), typeof(Sprite));


            m_kLbGameCompanyName.text = GameData.Instance.CompanyName;
            // sBoxName must have the form "Title(System)": the title is the text before the first
            // '(' and the system the text up to the next ')'. "Best Of(PC)" gives "Best Of" and
            // "PC".
            m_kLbGameTitle.text = m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].sBoxName.Split('(')[0];
            m_kLbGameSystemContent.text = m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].sBoxName.Split('(')[1].Split(')')[0];
            // The genre label reads "Various" as soon as any included product differs from the
            // first; genres 2, 2, 5 show "Various".
            int nFirstGenre = (int)m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].akIncludedProducts[0].Genre;
            bool bVariousGenres = false;
            foreach (Game kProduct in m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].akIncludedProducts)
            {
                if (nFirstGenre != (int)kProduct.Genre)
                {
                    bVariousGenres = true;
                    break;
                }
            }
            if (bVariousGenres)
                m_kLbGameGenreContent.text = Texts.University("Various");
            else
                m_kLbGameGenreContent.text = Texts.Genre(((int)m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].akIncludedProducts[0].Genre).ToString());
            m_kLbGameQualityContent.text = "% " + Tools.getMoneyNumber(m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].calculateGameQuality().ToString("0"), 0, true);
            m_kLbGameBugsContent.text = "% " + Tools.getMoneyNumber(m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].getBugs().ToString("0"), 0, true);
            m_kLbGameTotalScore.text = ((int)(m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].calculateGameRating() * 100f)).ToString();


            if (m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].getHighResolution())
            {
                asSellingPoints.Add(Texts.University("High resolution"));
            }
            if (m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].getTechnology() > 90)
            {
                asSellingPoints.Add(Texts.University("Innovative technology"));
            }
            if (m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].getCopyProtection())
            {
                asSellingPoints.Add(Texts.University("Good copy protection"));
            }
            if (m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].getLicense() != "NONE")
            {
                asSellingPoints.Add(Texts.University("License") + ": " + m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].getLicense());
            }
            if (m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].getMultiplayer())
            {
                asSellingPoints.Add(Texts.University("Multiplayer mode"));
            }
            if (m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].getLanguage() > 2)
            {
                asSellingPoints.Add(Texts.University("Multilingual") + ": " + m_akReleasedBoxes[int.Parse(sArgs.Split('-')[1])].getLanguage() + " " + Texts.University("languages"));
            }
        }
        // With no selling points, the first feature row shows a placeholder; otherwise each point
        // fills the next row in order. There can be up to six points, so m_akLbGameFeatures needs
        // that many labels.
        int nFeature = 0;
        if (asSellingPoints.Count == 0)
        {
            m_akLbGameFeatures[0].text = Texts.University("No unique selling points!");
            m_akLbGameFeatures[0].transform.parent.gameObject.SetActive(true);
        }
        else
        {
            foreach (string sSellingPoint in asSellingPoints)
            {

                m_akLbGameFeatures[nFeature].text = sSellingPoint;
                m_akLbGameFeatures[nFeature].transform.parent.gameObject.SetActive(true);
                nFeature++;
            }
        }
        nFeature = 0;
        asSellingPoints.Clear();

        // For an own game or box, the feedback list is built for technology 0 and the first toggle
        // is selected to match. Enemy products fall through to the University object's check
        // instead.
        if (m_kActiveGame != null || m_kActiveBox != null)
        {
            initializeGameTechs(0);
            m_kFirstTechToggle.isOn = true;
            return;
        }
        Tools.findGameObject<University>("University").checkForGameTech();
    }
}
