/*
 * Runs the notary and lawyer panels of a Unity UI. It fills their labels and buttons with
 * localized text, builds the scroll lists and comboboxes from the shared GameData singleton, and
 * carries out the actions that change GameData: buying and selling engines and licenses, and
 * signing, renegotiating and fulfilling contracts. Awake has to run first, because it creates the
 * backing lists and finds the GameManager and the Law script that every other method dereferences.
 * Each combobox is paired with a private list in the same order, with a placeholder at index 0, so
 * index 0 counts as nothing selected. Contract details and the comboboxes that depend on them are
 * refreshed through coroutines that wait 0.25 seconds first.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Kender.uGUI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LawGUIHelper : MonoBehaviour
{
    /*
     * PUBLIC MEMBERS
     */
    #region Creation of LawGUIHelper

    #region Public Buttons
    // Private
    public GameObject m_kGOLawyerRenegotiate;

    // Online
    public GameObject m_kBtnLawyerOnline;
    #endregion

    #region Public Toggles
    /// <summary>
    /// initializeLawyerPanel switches this toggle on and, at the same time, sets the type and
    /// status fields to 1, so the toggle and the list agree when the panel opens.
    /// </summary>
    public Toggle m_kTglContract1;
    #endregion

    #region Public Text
    // Labels of the buttons
    public Text m_kBtnLbNotaryLicenseSales;
    /// <summary>
    /// Button captions, set once by initializeButtons. The sign and renegotiate captions are also
    /// used to reach their parent Button and switch its interactable state.
    /// </summary>
    public Text m_kBtnLbNotaryEngineBuy;
    public Text m_kBtnLbNotaryEngineSell;
    public Text m_kBtnLbNotaryOffer;
    public Text m_kBtnLbNotaryBuy;
    public Text m_kBtnLbNotarySellStop;
    public Text m_kBtnLbNotarySell;
    public Text m_kBtnLbLawyerPublisher;
    public Text m_kBtnLbLawyerDistributor;
    public Text m_kBtnLbLawyerOnline;
    public Text m_kTglLbAvailableContracts;
    public Text m_kTglLbSignedContracts;
    public Text m_kTglLbConcludedContracts;
    public Text m_kBtnLbLawyerSignContract;
    public Text m_kBtnLbLawyerRenegotiate;
    public Text m_kBtnLbLawyerSignGame;
    public Text m_kBtnLbLawyerSignJobMilestone;
    public Text m_kBtnLbLawyerSignJobGame;

    // Headers of the panels
    public Text m_kLbNotaryHeaderLicense1;
    /// <summary>
    /// Desc and Engine2 start empty and are later filled by initializeLicenseDetails and
    /// initializeEngineDetails. Engine4 is only ever set empty here.
    /// </summary>
    public Text m_kLbNotaryHeaderPrice1;
    public Text m_kLbNotaryHeaderDesc;
    public Text m_kLbNotaryHeaderEngine1;
    public Text m_kLbNotaryHeaderPrice2;
    public Text m_kLbNotaryHeaderLicense2;
    public Text m_kLbNotaryHeaderActuality1;
    public Text m_kLbNotaryHeaderEngine2;
    public Text m_kLbNotaryHeaderFeatures1;
    public Text m_kLbNotaryHeaderEngine4;

    // Title of the subheadlines
    public Text m_kLbNotaryTitleEngine;
    /// <summary>
    /// The Content fields hold values of the selected license or engine. initializeLabels blanks
    /// them and the detail methods fill them.
    /// </summary>
    public Text m_kLbNotaryTitlePrice;
    public Text m_kLbNotaryTitleLicense;
    public Text m_kLbNotaryContentDesc1;
    public Text m_kLbNotaryContentDesc2;
    public Text m_kLbNotaryTitleGenre;
    public Text m_kLbNotaryTitleLicensingPeriod;
    public Text m_kLbNotaryTitlePopularity;
    public Text m_kLbNotaryTitlePrice2;
    public Text m_kLbNotaryContentGenre;
    public Text m_kLbNotaryContentGenreDesc;
    public Text m_kLbNotaryContentLicensingPeriod;
    public Text m_kLbNotaryContentPopularity;
    public Text m_kLbNotaryContentPrice2;

    // Labels of the panels
    public Text m_kLbNotaryHeaderNextSell;
    /// <summary>
    /// The Title fields hold captions and the Content fields hold the selected contract's values.
    /// initializeContractDetails fills both, and it rewrites some titles per contract type, so
    /// initializeLabels restores the captions and blanks the values.
    /// </summary>
    public Text m_kLbLawyerHeaderContract;
    public Text m_kLbLawyerHeaderCompanyName;
    public Text m_kLbLawyerTitleDeadline;
    public Text m_kLbLawyerTitleGenre;
    public Text m_kLbLawyerTitleSystem;
    public Text m_kLbLawyerTitleQuality;
    public Text m_kLbLawyerTitleShare;
    public Text m_kLbLawyerTitlePurchase;
    public Text m_kLbLawyerTitlePenalty;
    public Text m_kLbLawyerTitleMood;
    public Text m_kLbLawyerTitleGame;
    public Text m_kLbLawyerTitleJobConcept;
    public Text m_kLbLawyerTitleJobGame;
    public Text m_kLbLawyerTitleMilestone1;
    public Text m_kLbLawyerTitleMilestone2;
    public Text m_kLbLawyerTitleMilestone3;
    public Text m_kLbLawyerContentDeadline;
    public Text m_kLbLawyerContentGenre;
    public Text m_kLbLawyerContentSystem;
    public Text m_kLbLawyerContentQuality;
    public Text m_kLbLawyerContentShare;
    public Text m_kLbLawyerContentPurchase;
    public Text m_kLbLawyerContentPenalty;
    public Text m_kLbLawyerContentMilestone1;
    public Text m_kLbLawyerContentMilestone2;
    public Text m_kLbLawyerContentMilestone3;
    public Text m_kLbLawyerContractSortBy;
    #endregion

    #region Public Combobox LawyerContract
    /// <summary>
    /// Its selected index, 0 to 7, picks the sort order in initializeLawyerScrollList. Once
    /// initializeLawyerFilter has run, every selection change rebuilds the list through
    /// sortLawyerScrollList.
    /// </summary>
    public ComboBox m_kLawyerContractSortBy;
    #endregion

    #region Public Scrollliste LawyerContract
    public Transform m_kLawyerContractListParent;
    /// <summary>
    /// Cleared and then replaced with a new LawScrollList on every initializeLawyerScrollList call.
    /// initializeContractDetails marks the row of the shown contract on it.
    /// </summary>
    public LawScrollList m_kLawyerContractList;
    #endregion

    #region Public Scrollliste Notary
    public Transform m_kNotaryEngineListParent;
    /// <summary>
    /// Each notary list is cleared and recreated by its own initialize method. Clicks on engine and
    /// license rows are forwarded to the Law script, while the tech list's callback only marks the
    /// clicked entry active on that same list.
    /// </summary>
    public LawEngineScrollList m_kNotaryEngineList;
    public Transform m_kNotaryTechListParent;
    public TechScrollList m_kNotaryTechList;
    public Transform m_kNotaryLicenseListParent;
    public LawLicenseScrollList m_kNotaryLicenseList;
    #endregion

    #region Public Combobox Notary
    public ComboBox m_kCbxNotaryEngine;
    /// <summary>
    /// sellEngine refuses to go on when this field is empty. Otherwise it parses the text with
    /// int.Parse and stores the result as the engine's price.
    /// </summary>
    public InputField kIFNotaryPrice;
    public ComboBox m_kCbxNotaryLicense;
    /// <summary>
    /// Parallel to m_kCbxNotaryEngine. Index 0 is a placeholder Engine named after the "No engine
    /// selected" text, and later entries follow the combobox items one to one.
    /// </summary>
    private List<Engine> m_akNotaryEngines;
    /// <summary>
    /// Cleared by initializeNotaryComboBoxes and given a single 0 entry for the placeholder.
    /// </summary>
    private List<int> m_akNotaryPrices;
    /// <summary>
    /// Parallel to m_kCbxNotaryLicense: EngineLicense.None at index 0, then Complete and
    /// Projectbased in the same order as the two license items are added.
    /// </summary>
    private List<EngineLicense> m_akNotaryLicenses;
    #endregion

    #region Public Combobox LawyerPublish
    public ComboBox m_kCbxPublishingGames;
    /// <summary>
    /// Parallel to m_kCbxPublishingGames, with a placeholder Game at index 0. publishGame reads the
    /// game at the combobox's selected index from this list.
    /// </summary>
    private List<Game> m_akPublishingGames;
    #endregion

    #region Public Combobox LawyerJob
    public ComboBox m_kCbxPublishingJobMilestone;
    /// <summary>
    /// Parallel to m_kCbxPublishingJobMilestone, with a placeholder Game at index 0.
    /// publishJobMilestone stores the Name of the entry at the selected index as the contract's
    /// milestone.
    /// </summary>
    private List<Game> m_akPublishingJobMilestone;
    public ComboBox m_kCbxPublishingJobGames;
    /// <summary>
    /// Released games whose name equals the stored milestone, after a placeholder at index 0.
    /// publishJobGame marks the selected one Sold.
    /// </summary>
    private List<Game> m_akPublishingJobGames;
    #endregion

    #region Public Image
    /// <summary>
    /// Its fillAmount shows the selected contract's fMood and is reset to 0 by initializeLabels.
    /// </summary>
    public Image m_kImgPbMood;
    #endregion

    /*
     * PRIVATE MEMBERS
     */
    #region Private

    // Managers
    private GameManager m_kGameManager;
    /// <summary>
    /// Found by Tools.findGameObject in Awake. It supplies the subpanel objects, the own-licenses
    /// flag and the click handlers that the scroll lists forward to.
    /// </summary>
    private Law m_kMainScript;

    // Contract
    private Contract m_kSelectedContract;

    // Engine
    private Engine m_kSelectedEngine;
    /// <summary>
    /// Set only by selectSoldEngine, and it is the engine that sellEngine(true) withdraws from
    /// sale. It is kept apart from m_kSelectedEngine, which is what buyEngine buys.
    /// </summary>
    private Engine m_kSelectedSoldEngine;

    // License
    private License m_kSelectedLicense;
    /// <summary>
    /// The month of the last license-list rebuild. Update compares it with Timeline's month, so the
    /// list is rebuilt once per month change.
    /// </summary>
    private int m_nActiveMonth;
    /// <summary>
    /// Set while initializeNotaryLicenseScrollList runs, so a nested call returns without doing
    /// anything. Both exit paths of that method clear it again.
    /// </summary>
    private bool m_bLicenseInitialization;

    // Lawyer
    private int m_nLawyerContractType;
    /// <summary>
    /// Status 1 is available, 2 signed and 3 concluded, matching the headers set in
    /// initializeLawyerScrollList. The type is compared with ContractType cast to int, and types 1,
    /// 2 and 3 are read there as publishing, distribution and online contracts.
    /// </summary>
    private int m_nLawyerContractStatus;

    #endregion
    #endregion

    #region AWAKE & UPDATE
    /*
     * AWAKE
     */
    public void Awake()
    {
        // Both initializers only write serialized Text fields from Texts lookups, so they can run
        // before the managers below are found.
        initializeButtons();
        initializeLabels();
        // The backing lists are created only here and are just cleared afterwards, so every
        // combobox method depends on Awake having run.
        m_akNotaryEngines = new List<Engine>();
        m_akNotaryPrices = new List<int>();
        m_akNotaryLicenses = new List<EngineLicense>();

        m_akPublishingGames = new List<Game>();

        m_akPublishingJobMilestone = new List<Game>();
        m_akPublishingJobGames = new List<Game>();

        m_nLawyerContractType = 0;
        m_nLawyerContractStatus = 0;

        // Starting from the current month makes Update's first rebuild happen at the next month
        // change, not on the first frame.
        m_nActiveMonth = Timeline.Instance.Month;
        m_bLicenseInitialization = false;

        // Every panel method dereferences these two references, so they must be found before any
        // other method here is called.
        m_kGameManager = Tools.findGameObject<GameManager>("GameManager");
        m_kMainScript = Tools.findGameObject<Law>("Scripts");
    }

    /*
     * UPDATE
     */
    public void Update()
    {
        // Update License-Scrol-List
        if (m_kMainScript.m_kNotarySubpanel1.activeSelf && m_nActiveMonth != Timeline.Instance.Month)
        {
            // Runs at most once per month change and only while the license subpanel is visible.
            // It keeps whichever view, own licenses or licenses on sale, the Law script currently
            // has selected.
            initializeNotaryLicenseScrollList(false, m_kMainScript.m_bShowOwnLicenses);
            m_nActiveMonth = Timeline.Instance.Month;
        }
    }
    #endregion

    #region Initializers
    // Sets all labels to default values
    public void initializeLabels()
    {   
        // Notary
        m_kLbNotaryHeaderLicense1.text = Texts.Law("License");
        // Every caption is restored and every value field blanked, so no detail of an earlier
        // contract, license or engine remains after a panel switch or a sign.
        m_kLbNotaryHeaderPrice1.text = Texts.Law("Price");
        m_kLbNotaryHeaderDesc.text = string.Empty;

        m_kLbNotaryHeaderEngine1.text = Texts.Law("Engine");
        m_kLbNotaryHeaderPrice2.text = Texts.Law("Price");
        m_kLbNotaryHeaderLicense2.text = Texts.Law("License");
        m_kLbNotaryHeaderActuality1.text = Texts.Law("Up-to-dateness");
        m_kLbNotaryHeaderEngine2.text = string.Empty;
        m_kLbNotaryHeaderFeatures1.text = Texts.Law("Technologies");
        m_kLbNotaryHeaderEngine4.text = string.Empty;

        m_kLbNotaryTitleEngine.text = Texts.Law("Engine");
        m_kLbNotaryTitlePrice.text = Texts.Law("Price");
        m_kLbNotaryTitleLicense.text = Texts.Law("License");
        m_kLbNotaryContentDesc1.text = string.Empty;
        m_kLbNotaryContentDesc2.text = string.Empty;
        m_kLbNotaryTitleGenre.text = Texts.Law("Genre");
        m_kLbNotaryTitleLicensingPeriod.text = Texts.Law("Licensing period");
        m_kLbNotaryTitlePopularity.text = Texts.Law("Current popularity");
        m_kLbNotaryTitlePrice2.text = Texts.Law("Price");
        m_kLbNotaryContentGenre.text = string.Empty;
        m_kLbNotaryContentGenreDesc.text = string.Empty;
        m_kLbNotaryContentLicensingPeriod.text = string.Empty;
        m_kLbNotaryContentPopularity.text = string.Empty;
        m_kLbNotaryContentPrice2.text = string.Empty;

        m_kLbNotaryHeaderNextSell.text = string.Empty;

        // Lawyer
        m_kLbLawyerContractSortBy.text = Texts.Misc("201");
        // Reset to the available-contracts caption. initializeLawyerScrollList then overwrites it
        // to match the status being shown.
        m_kLbLawyerHeaderContract.text = Texts.Law("Available contracts");
        m_kLbLawyerHeaderCompanyName.text = string.Empty;
        m_kLbLawyerTitleDeadline.text = Texts.Law("Deadline");
        m_kLbLawyerTitleGenre.text = Texts.Law("Genre");
        m_kLbLawyerTitleSystem.text = Texts.Law("System");
        m_kLbLawyerTitleQuality.text = Texts.Law("Minimum quality");
        m_kLbLawyerTitleShare.text = Texts.Law("Share/game");
        m_kLbLawyerTitlePurchase.text = Texts.Law("Minimum level of sales");
        m_kLbLawyerTitlePenalty.text = Texts.Law("Contractual penalty");
        m_kLbLawyerTitleMood.text = Texts.Law("Mood");
        m_kLbLawyerTitleGame.text = Texts.Law("Game");
        m_kLbLawyerTitleJobConcept.text = Texts.Law("Milestone 2 (submission of a concept)");
        m_kLbLawyerTitleJobGame.text = Texts.Law("Milestone 3 (submission of a game)");

        m_kLbLawyerContentDeadline.text = string.Empty;
        m_kLbLawyerContentGenre.text = string.Empty;
        m_kLbLawyerContentSystem.text = string.Empty;
        m_kLbLawyerContentQuality.text = string.Empty;
        m_kLbLawyerContentShare.text = string.Empty;
        m_kLbLawyerContentPurchase.text = string.Empty;
        m_kLbLawyerContentPenalty.text = string.Empty;
        // The milestone titles are blanked here too, because only commissioned-work contracts fill
        // them in initializeContractDetails.
        m_kLbLawyerTitleMilestone1.text = string.Empty;
        m_kLbLawyerTitleMilestone2.text = string.Empty;
        m_kLbLawyerTitleMilestone3.text = string.Empty;
        m_kLbLawyerContentMilestone1.text = string.Empty;
        m_kLbLawyerContentMilestone2.text = string.Empty;
        m_kLbLawyerContentMilestone3.text = string.Empty;

        // The mood bar stays empty until a contract is selected.
        m_kImgPbMood.fillAmount = 0.0f;
    }

    // Sets all buttons to default values
    #region Modify button labels
    // Initialization of buttons
    public void initializeButtons()
    {
        // Both Buy buttons get the same caption. The two "Submit game" captions belong to the
        // publishing contract panel and to the commissioned-work panel.
        m_kBtnLbNotaryLicenseSales.text = Texts.Law("License sales");
        m_kBtnLbNotaryEngineBuy.text = Texts.Law("Buy engine");
        m_kBtnLbNotaryEngineSell.text = Texts.Law("Sell engine");
        m_kBtnLbNotaryOffer.text = Texts.Law("Buy");
        m_kBtnLbNotaryBuy.text = Texts.Law("Buy");
        m_kBtnLbNotarySellStop.text = Texts.Law("Conclude sale");
        m_kBtnLbNotarySell.text = Texts.Law("Sell");
        m_kBtnLbLawyerPublisher.text = Texts.Law("Publishing contracts");
        m_kBtnLbLawyerDistributor.text = Texts.Law("Distribution contracts");
        m_kBtnLbLawyerOnline.text = Texts.Law("Online contracts");
        m_kBtnLbLawyerSignContract.text = Texts.Law("Sign contract");
        m_kBtnLbLawyerSignGame.text = Texts.Law("Submit game");
        m_kBtnLbLawyerSignJobMilestone.text = Texts.Law("Submit milestone");
        m_kBtnLbLawyerSignJobGame.text = Texts.Law("Submit game");
        m_kBtnLbLawyerRenegotiate.text = Texts.Law("Renegotiate contract");
        m_kTglLbAvailableContracts.text = Texts.Law("Available contracts");
        m_kTglLbSignedContracts.text = Texts.Law("Signed contracts");
        m_kTglLbConcludedContracts.text = Texts.Law("Concluded contracts");
    }

    // Notary panel
    public void initializeNotaryPanel()
    {
        // The Law script's handler for notary tab 0 runs first, then subpanel 0 is filled with the
        // licenses on sale this month.
        m_kMainScript.onBtnNotaryClick(0);
        initializeNotarySubpanel(0);
    }
    #endregion
    // Lawyer panel
    #region Lawyer 2000 button check
    public void initializeLawyerPanel()
    {
        // Online
        if (Timeline.Instance.Year < 2000)
        {
            // Online contracts are offered only from the year 2000 on, so before that the button
            // is hidden.
            m_kBtnLawyerOnline.SetActive(false);
        }
        else
        {
            m_kBtnLawyerOnline.SetActive(true);
        }

        // The panel opens on publishing contracts (type 1) that are still available (status 1),
        // which is the first toggle.
        m_kTglContract1.isOn = true;
        // Publishing contracts
        m_nLawyerContractType = 1;
        // Available contracts
        m_nLawyerContractStatus = 1;
        // With true this only resets the games combobox to its placeholder, and only while the Law
        // script's second lawyer subpanel is active.
        initializePublishingGamesComboBox(true);
    }
    #endregion

    // Notary licenses, by standard the license scrollliste will be updated
    public void initializeNotarySubpanel(int nID, bool bOwnLicenses = false)
    {
        // Every list and selection is cleared first, and then only the list for the chosen tab is
        // filled: 0 licenses, 1 engines for sale, 2 own engines with the sale comboboxes. No tab
        // buys what was chosen, or previewed, on another.
        m_kSelectedEngine = null;
        m_kSelectedSoldEngine = null;
        m_kSelectedLicense = null;
        // initializeLabels clears the detail texts. The three calls after it only empty the
        // license, engine and tech lists, because of their set-to-default arguments.
        initializeLabels();
        initializeNotaryLicenseScrollList(true, false);
        initializeNotaryEngineScrollList(false, true);
        initializeNotaryTechScrollList(null, true);

        // Any nID other than 0, 1 or 2 leaves every list empty.
        switch (nID)
        {
            case 0:
                initializeNotaryLicenseScrollList(false, bOwnLicenses);
                break;
            case 1:
                // false lists released public engines that are not self-developed, which buyEngine
                // can buy.
                initializeNotaryEngineScrollList(false);
                break;
            case 2:
                initializeNotaryComboBoxes();
                // true lists the player's own engines that are on sale, which selectSoldEngine and
                // sellEngine(true) can withdraw. The comboboxes for a new offer are filled as
                // well.
                initializeNotaryEngineScrollList(true);
                break;
        }
    }

    // Lawyer contracts, filter combobox
    #region Sort-by-functionality
    public void initializeLawyerFilter()
    {
        if (m_kLawyerContractSortBy != null)
        {
            m_kLawyerContractSortBy.ClearItems();
        }
        // The positions of these eight items match the switch in initializeLawyerScrollList:
        // ascending then descending for name, system, genre and deadline.
        m_kLawyerContractSortBy.AddItems(new ComboBoxItem(Texts.Misc("202")));
        m_kLawyerContractSortBy.AddItems(new ComboBoxItem(Texts.Misc("203")));
        m_kLawyerContractSortBy.AddItems(new ComboBoxItem(Texts.Misc("204")));
        m_kLawyerContractSortBy.AddItems(new ComboBoxItem(Texts.Misc("205")));
        m_kLawyerContractSortBy.AddItems(new ComboBoxItem(Texts.Misc("206")));
        m_kLawyerContractSortBy.AddItems(new ComboBoxItem(Texts.Misc("207")));
        m_kLawyerContractSortBy.AddItems(new ComboBoxItem(Texts.Misc("208")));
        m_kLawyerContractSortBy.AddItems(new ComboBoxItem(Texts.Misc("209")));
        m_kLawyerContractSortBy.SelectItem(0);
        // From here on, every selection change rebuilds the list with the stored type and status.
        m_kLawyerContractSortBy.OnSelectionChanged = sortLawyerScrollList;
    }

    // Lawyer contracts, scrollliste
    public void initializeLawyerScrollList(int nContractType, int nContractStatus, bool bSelect = true)
    {
        // The type and status are stored so that sorting, signing, renegotiating and fulfilling a
        // contract can rebuild the same list later.
        m_nLawyerContractType = nContractType;
        m_nLawyerContractStatus = nContractStatus;

        switch (nContractStatus)
        {
            case 1:
                m_kLbLawyerHeaderContract.text = Texts.Law("Available contracts");
                // The renegotiate controls are shown only for available contracts, and hidden for
                // signed and concluded ones.
                m_kGOLawyerRenegotiate.gameObject.SetActive(true);
                break;
            case 2:
                m_kLbLawyerHeaderContract.text = Texts.Law("Signed contracts");
                // For signed contracts the publishing games combobox is reset to its placeholder
                // before any contract details load.
                initializePublishingGamesComboBox(true);
                m_kGOLawyerRenegotiate.gameObject.SetActive(false);
                break;
            case 3:
                m_kLbLawyerHeaderContract.text = Texts.Law("Concluded contracts");
                m_kGOLawyerRenegotiate.gameObject.SetActive(false);
                break;
        }

        if (null != m_kLawyerContractList)
        {
            // The old list is cleared before the field is replaced by the new LawScrollList below.
            m_kLawyerContractList.clear();
        }

        // In the general branch below, status 2 selects signed contracts and every other status
        // selects unsigned ones.
        bool bSigned = (nContractStatus == 2) ? true : false;

        List<Contract> alContracts = new List<Contract>();
        // Concluded contracts cannot be read from GameData.Contracts, because publishGame and
        // publishJobGame remove them from there. They are rebuilt instead from the Publisher of
        // every Published or Sold game.
        if (m_nLawyerContractType == 1 &&
            m_nLawyerContractStatus == 3)
        {
            foreach (Game kGame in GameData.Instance.Games)
            {
                if (kGame.State == State.Published ||
                    kGame.State == State.Sold)
                {
                    if (null != kGame.Publisher)
                    {
                        alContracts.Add(kGame.Publisher);
                    }
                }
            }
        }
        else if (m_nLawyerContractType == 2 &&
                 m_nLawyerContractStatus == 3)
        {
            // Concluded distribution contracts come from boxes whose production state has reached
            // Distribution or later, by the enum's int order, and that have a distributor.
            foreach (Box box in GameData.Instance.Boxes)
            {
                if ((int)box.eState >= (int)ProductionState.Distribution &&
                    null != box.kDistributor)
                {
                    alContracts.Add(box.kDistributor);
                }
            }
        }
        else if (m_nLawyerContractType == 3 &&
                 m_nLawyerContractStatus == 3)
        {
            // Concluded online contracts are the publishers of games in the Online state.
            foreach (Game kGame in GameData.Instance.Games)
            {
                if (kGame.State == State.Online &&
                    null != kGame.Publisher)
                {
                    alContracts.Add(kGame.Publisher);
                }
            }
        }
        else
        {        
            // Open contracts match on type and signed flag. With type 1, PublisherJob contracts
            // with the same signed flag are added too, so commissioned work shows up among the
            // publishing contracts.
            foreach (Contract contract in GameData.Instance.Contracts)
            {
                if ((int)contract.eType == m_nLawyerContractType && contract.bSigned == bSigned)
                {
                    alContracts.Add(contract);
                }
                if (m_nLawyerContractType == 1 && contract.eType == ContractType.PublisherJob &&
                    contract.bSigned == bSigned)
                {
                    alContracts.Add(contract);
                }
            }
        }

        // Column 0 is name. A selected index outside 0 to 7 hits no case, so the list keeps
        // collection order and column 0.
        int nSortColumn = 0;
        switch (m_kLawyerContractSortBy.SelectedIndex)
        {
            case 0:
                alContracts = alContracts.OrderBy(o => o.sContractName).ToList();
                break;
            case 1:
                alContracts = alContracts.OrderByDescending(o => o.sContractName).ToList();
                break;
            case 2:
                nSortColumn = 1;
                // Sorting by system uses the GameManager's display name for the platform and
                // system number, not the numbers themselves.
                alContracts = alContracts.OrderBy(o => m_kGameManager.getSystemName(o.ePlatform, o.nSystem)).ToList();
                break;
            case 3:
                nSortColumn = 1;
                alContracts = alContracts.OrderByDescending(o => m_kGameManager.getSystemName(o.ePlatform, o.nSystem)).ToList();
                break;
            case 4:
                nSortColumn = 2;
                // Genres sort by their localized name, not by enum value, so the order can change
                // with the language.
                alContracts = alContracts.OrderBy(o => Texts.Genre(((int)o.eGenre).ToString())).ToList();
                break;
            case 5:
                nSortColumn = 2;
                alContracts = alContracts.OrderByDescending(o => Texts.Genre(((int)o.eGenre).ToString())).ToList();
                break;
            case 6:
                nSortColumn = 3;
                // Deadlines sort by a DateTime built from year, month and day. For example
                // 15.03.2004 comes before 01.04.2004, although the day 15 is larger.
                alContracts = alContracts.OrderBy(o => new System.DateTime(o.nDeadlineYear, o.nDeadlineMonth, o.nDeadlineDay)).ToList();
                break;
            case 7:
                nSortColumn = 3;
                alContracts = alContracts.OrderByDescending(o => new System.DateTime(o.nDeadlineYear, o.nDeadlineMonth, o.nDeadlineDay)).ToList();
                break;
        }

        // nSortColumn tells the list which column is being sorted: 0 for name, 1 for system, 2 for
        // genre, 3 for deadline.
        m_kLawyerContractList = new LawScrollList(alContracts, m_kLawyerContractListParent, (arg) => { m_kMainScript.onScrollLawyerClick(arg); }, nSortColumn);

        if (bSelect && alContracts.Count > 0)
        {
            // The first contract in sorted order is opened after the 0.25 second delay. With an
            // empty list nothing is opened, and the detail fields keep whatever they showed
            // before.
            StartCoroutine(callContractDetails(alContracts[0]));
        }
    }

    public void sortLawyerScrollList(int n)
    {
        // The combobox hands over the new index, but initializeLawyerScrollList reads
        // SelectedIndex itself. It is called with the stored type and status, and it opens the
        // first contract.
        initializeLawyerScrollList(m_nLawyerContractType, m_nLawyerContractStatus, true);
    }

    // Notary licenses
    #region Show License
    // Shows all available licenses of the current month
    public void initializeNotaryLicenseScrollList(bool bSetToDefault = false, bool bOwnLicenses = false)
    {
        // The flag keeps a nested call from running while a rebuild is in progress. Every return
        // path below clears the flag again.
        if (!m_bLicenseInitialization)
        {
            m_bLicenseInitialization = true;

            if (m_kNotaryLicenseList != null)
            {
                m_kNotaryLicenseList.clear();
            }
            // bSetToDefault only empties the list. The next-sales header keeps its text until the
            // next full rebuild or initializeLabels.
            if (bSetToDefault)
            {
                m_bLicenseInitialization = false;
                return;
            }

            List<License> alToShow = new List<License>();
            foreach (License license in GameData.Instance.Licenses)
            {
                // Without bOwnLicenses, a license is shown when it is unowned and on sale this
                // month. That is the case when its own year and month are now, or when a past year
                // moved on by whole licensing periods lands on this year in the same month.
                if (!bOwnLicenses)
                {
                    if (license.nYear == Timeline.Instance.Year &&
                        license.nMonth == Timeline.Instance.Month &&
                        !license.bOwnThis)
                    {
                        alToShow.Add(license);
                    }
                    else if (license.nYear < Timeline.Instance.Year)
                    {
                        // Example: a license with year 2001, month 5 and a 3-year period, seen in
                        // May 2007, steps 2001, 2004, 2007 and is listed. Seen in May 2008, the
                        // loop passes to 2010 and the license is not listed.
                        int nYear = license.nYear;
                        while (nYear < Timeline.Instance.Year)
                        {
                            nYear += license.nLicensingTimeInYears;
                        }

                        if (nYear == Timeline.Instance.Year &&
                            license.nMonth == Timeline.Instance.Month &&
                            !license.bOwnThis)
                        {
                            alToShow.Add(license);
                        }
                    }
                }
                else if (license.bOwnThis)
                {
                    alToShow.Add(license);
                }
            }

            // A click on a license row goes to the Law script's onScrollNotaryLicense with the
            // callback's argument.
            m_kNotaryLicenseList = new LawLicenseScrollList(alToShow, m_kNotaryLicenseListParent, (arg) => { m_kMainScript.onScrollNotaryLicense(arg); });

            #region NextSelling
            // The header names the licenses of the nearest sale month and of the sale month after
            // it, taken over all licenses whether owned or not.
            List<License> alNearest = new List<License>();
            List<License> alNextNearest = new List<License>();
            List<System.DateTime> alDates = new List<System.DateTime>();

            foreach (License kLicense in GameData.Instance.Licenses)
            {
                // The next sale date starts on the first of the license's month and moves forward
                // by whole licensing periods until it is not before the current time. Example:
                // start 01.05.2001, period 3 and time 10.06.2007 step 2004, 2007, 2010, because
                // 01.05.2007 is still before the time.
                System.DateTime dtNextSale = new System.DateTime(kLicense.nYear, kLicense.nMonth, 1);
                while (dtNextSale < Timeline.Instance.Time)
                {
                    dtNextSale = dtNextSale.AddYears(kLicense.nLicensingTimeInYears);
                }

                alDates.Add(dtNextSale);
            }

            // Each date is now or later, so the smallest absolute distance picks the earliest one.
            // With no licenses, FirstOrDefault gives DateTime's default value.
            System.DateTime dtNearest = alDates.OrderBy(o => System.Math.Abs((o - Timeline.Instance.Time).Ticks)).FirstOrDefault();

            // Once every date in the nearest month is removed, the closest remaining date is the
            // next distinct sale month.
            alDates.RemoveAll(o => o.Year == dtNearest.Year && o.Month == dtNearest.Month);
            System.DateTime dtNextNearest = alDates.OrderBy(o => System.Math.Abs((o - dtNearest).Ticks)).FirstOrDefault();

            string sNextSelling1 = string.Empty;
            string sNextSelling2 = string.Empty;
            // Each license's date is computed again in the same way, so the license can be placed
            // under one of the two months.
            foreach (License kLicense in GameData.Instance.Licenses)
            {
                System.DateTime dtNextSale = new System.DateTime(kLicense.nYear, kLicense.nMonth, 1);
                while (dtNextSale < Timeline.Instance.Time)
                {
                    dtNextSale = dtNextSale.AddYears(kLicense.nLicensingTimeInYears);
                }

                if (dtNextSale.Month == dtNearest.Month && dtNextSale.Year == dtNearest.Year)
                {
                    // The string is written again for each matching license but is the same every
                    // time: the first of that month as dd.MM.yyyy, for example 01.05.2010.
                    sNextSelling1 = "01." + dtNextSale.Month.ToString("00") + "." + dtNextSale.Year.ToString();
                    alNearest.Add(kLicense);
                }
                else if (dtNextSale.Month == dtNextNearest.Month && dtNextSale.Year == dtNextNearest.Year)
                {
                    sNextSelling2 = "01." + dtNextSale.Month.ToString("00") + "." + dtNextSale.Year.ToString();
                    alNextNearest.Add(kLicense);
                }
            }

            // Each name is appended after the date with " - " in front of it, so every month
            // becomes a single line.
            foreach (License kLicense in alNearest)
            {
                sNextSelling1 += " - " + kLicense.sName;
            }
            foreach (License kLicense in alNextNearest)
            {
                sNextSelling2 += " - " + kLicense.sName;
            }


            // In the localized template every %Y becomes a newline, and %X becomes the two sale
            // lines joined by a newline.
            m_kLbNotaryHeaderNextSell.text = Regex.Replace(Regex.Replace(Texts.Law("Next sales:%Y%Y%X"), "%Y", "\n"), "%X", sNextSelling1 + "\n" + sNextSelling2);
            #endregion

            // The flag is cleared last, so a later month change or tab switch can rebuild the list
            // again.
            m_bLicenseInitialization = false;
        }
    }

    // Notary engines
    // Shows all available engines (self-developed or public)
    public void initializeNotaryEngineScrollList(bool bSelfDeveloped, bool bSetToDefault = false)
    {
        if (m_kNotaryEngineList != null)
        {
            m_kNotaryEngineList.clear();
        }
        // With bSetToDefault the list is only cleared, which is how initializeNotarySubpanel
        // empties it before every tab switch.
        if (bSetToDefault)
        {
            return;
        }

        List<Engine> alToShow = new List<Engine>();
        // Only released engines from PublicEngines are listed. bSelfDeveloped chooses between the
        // player's own offers and the engines that are not self-developed.
        foreach (Engine engine in GameData.Instance.PublicEngines)
        {
            if (bSelfDeveloped == engine.SelfDevelopment &&
                engine.State == State.Released)
            {
                alToShow.Add(engine);
            }
        }

        // A click on an engine row goes to the Law script's onScrollNotaryEngine.
        m_kNotaryEngineList = new LawEngineScrollList(alToShow, m_kNotaryEngineListParent, (arg) => { m_kMainScript.onScrollNotaryEngine(arg); });
    }

    // Notary technologies
    // Shows all included features of a selected engine
    public void initializeNotaryTechScrollList(List<string> asFeatures, bool bSetToDefault = false)
    {
        if (m_kNotaryTechList != null)
        {
            m_kNotaryTechList.clear();
        }

        // Nothing is built until an engine is selected. initializeEngineDetails sets that
        // selection before it calls this method, so its calls always get through.
        if (null == m_kSelectedEngine || bSetToDefault)
        {
            return;
        }

        // Clicking a feature only marks it active in this same list. Nothing else depends on it.
        m_kNotaryTechList = new TechScrollList(asFeatures, m_kNotaryTechListParent, (arg) => { m_kNotaryTechList.setActive(arg); }, true, string.Empty);
    }
    #endregion
    #endregion
    #endregion

    #region ScrollList-Functions
    // Delay for contract details
    public IEnumerator callContractDetails(Contract kContract)
    {
        // The details are applied a quarter second after the call, by a coroutine that runs on
        // this MonoBehaviour.
        yield return new WaitForSeconds(0.25f);

        initializeContractDetails(kContract);
    }

    // Lawyer contracts, adds details of the selected contract
    #region Fix contract details
    public void initializeContractDetails(Contract kContract)
    {
        try
        {
            // The renegotiate button is enabled for every contract first, and switched off again
            // below for commissioned work. If reaching the Button throws, the exception is
            // swallowed.
            m_kBtnLbLawyerRenegotiate.GetComponentInParent<Button>().interactable = true;
        }
        catch
        {
            // Fehler stört nicht
        }
        // setLawyerSubpanel(false) is called for every contract. Only a signed, unused
        // PublisherJob contract on the signed list calls it with true below.
        m_kMainScript.setLawyerSubpanel(false);

        // The list row is marked by the contract's name. The contract is then stored as the one
        // that signing, renegotiating and publishing act on.
        m_kLawyerContractList.setActive(kContract.sContractName);
        m_kSelectedContract = kContract;

        string sSystem = string.Empty;
        // nSystem -1 marks a contract with no fixed system, which
        // initializePublishingGamesComboBox also treats as accepting any game.
        if (m_kSelectedContract.nSystem == -1)
        {
            sSystem = Texts.Misc("82");
        }
        else
        {
            // Browser has no system lookup and always shows a fixed name. A platform with no case
            // leaves sSystem empty.
            switch (m_kSelectedContract.ePlatform)
            {
                case ProductPlatform.PC:
                    sSystem = m_kGameManager.Pc.getName(m_kSelectedContract.nSystem);
                    break;
                case ProductPlatform.Console:
                    sSystem = m_kGameManager.Console.getName(m_kSelectedContract.nSystem);
                    break;
                case ProductPlatform.Handheld:
                    sSystem = m_kGameManager.HandHeld.getName(m_kSelectedContract.nSystem);
                    break;
                case ProductPlatform.Smartphone:
                    sSystem = m_kGameManager.Smartphone.getName(m_kSelectedContract.nSystem);
                    break;
                case ProductPlatform.Browser:
                    sSystem = "Browser";
                    break;
                case ProductPlatform.Arcade:
                    sSystem = m_kGameManager.Arcade.getName(m_kSelectedContract.nSystem);
                    break;
            }
        }

        m_kLbLawyerHeaderCompanyName.text = m_kSelectedContract.sContractName;
        // The deadline is shown as dd.MM.yyyy, for example day 5, month 3 and year 2004 give
        // 05.03.2004.
        m_kLbLawyerContentDeadline.text = m_kSelectedContract.nDeadlineDay.ToString("00") + "." + m_kSelectedContract.nDeadlineMonth.ToString("00") + "." + m_kSelectedContract.nDeadlineYear.ToString("0000");
        // Genres above None are shown by their localized name. None means the contract accepts any
        // genre and gets the same fallback text as a missing system.
        if (m_kSelectedContract.eGenre > Genre.None)
        {
            m_kLbLawyerContentGenre.text = Texts.Genre(((int)m_kSelectedContract.eGenre).ToString());
        }
        else
        {
            m_kLbLawyerContentGenre.text = Texts.Misc("82");
        }
        m_kLbLawyerContentSystem.text = sSystem;
        // The PublisherJob branch blanks the share and purchase titles, so they are restored here
        // when another contract is shown afterwards.
        m_kLbLawyerTitleQuality.text = Texts.Law("Minimum quality");
        m_kLbLawyerTitleShare.text = Texts.Law("Share/game");
        m_kLbLawyerTitlePurchase.text = string.Empty;
        // Fractions are shown as a percentage with two decimals after the sign. For example
        // fQuality 0.45 gives "% 45.00".
        m_kLbLawyerContentQuality.text = "% " + (m_kSelectedContract.fQuality * 100.0f).ToString("0.00");
        m_kLbLawyerContentShare.text = "% " + (m_kSelectedContract.fShare * 100.0f).ToString("0.00");
        m_kLbLawyerContentPurchase.text = string.Empty;
        m_kLbLawyerContentPenalty.text = Tools.getMoneyNumber(m_kSelectedContract.fPenalty.ToString("0.00"), 2, false);
        m_kLbLawyerTitleMilestone1.text = string.Empty;
        m_kLbLawyerTitleMilestone2.text = string.Empty;
        m_kLbLawyerTitleMilestone3.text = string.Empty;
        m_kLbLawyerContentMilestone1.text = string.Empty;
        m_kLbLawyerContentMilestone2.text = string.Empty;
        m_kLbLawyerContentMilestone3.text = string.Empty;

        // fMood drives the bar fill directly. Unity's Image clamps fillAmount to the 0 to 1 range.
        m_kImgPbMood.fillAmount = m_kSelectedContract.fMood;

        if (ContractType.Publisher == m_kSelectedContract.eType)
        {
            // For open and signed publishing contracts fPurchase is the minimum level of sales. On
            // the concluded list it is shown with its sign flipped, under the Sales title.
            if (3 != m_nLawyerContractStatus)
            {
                m_kLbLawyerTitlePurchase.text = Texts.Law("Minimum level of sales");
                m_kLbLawyerContentPurchase.text = Tools.getMoneyNumber(m_kSelectedContract.fPurchase.ToString("0"), 0, true);
            }
            else
            {
                m_kLbLawyerTitlePurchase.text = Texts.Law("Sales");
                m_kLbLawyerContentPurchase.text = Tools.getMoneyNumber((m_kSelectedContract.fPurchase * (-1.0f)).ToString("0"), 0, true);
            }
        }
        else if (ContractType.PublisherJob == m_kSelectedContract.eType)
        {
            // Headerinformationen
            m_kLbLawyerHeaderCompanyName.text = m_kSelectedContract.sContractName + "  >>> " + Texts.Law("commissioned work") + " <<<";
            // Titelzeilen
            m_kLbLawyerTitleMilestone1.text = Texts.Law("Milestone 1 (Contract signing)");
            m_kLbLawyerTitleMilestone2.text = Texts.Law("Milestone 2 (submission of a concept)");
            m_kLbLawyerTitleMilestone3.text = Texts.Law("Milestone 3 (submission of a game)");
            // Werteinformationen
            m_kLbLawyerContentMilestone1.text = Tools.getMoneyNumber(m_kSelectedContract.fPenalty.ToString("0.00"), 2, false);
            // The milestone amounts are 1, 1.5 and 2.5 times fPenalty, which are the sums that
            // signContract, publishJobMilestone and publishJobGame pay. fPenalty 10,000 shows
            // 10,000, 15,000 and 25,000.
            m_kLbLawyerContentMilestone2.text = Tools.getMoneyNumber((m_kSelectedContract.fPenalty * 1.5f).ToString("0.00"), 2, false);
            m_kLbLawyerContentMilestone3.text = Tools.getMoneyNumber((m_kSelectedContract.fPenalty * 2.5f).ToString("0.00"), 2, false);
            // Nicht vorhandene Informationen ausblenden
            m_kLbLawyerTitleShare.text = string.Empty;
            m_kLbLawyerTitlePurchase.text = string.Empty;
            m_kLbLawyerContentShare.text = string.Empty;
            m_kLbLawyerContentPurchase.text = string.Empty;
            // The penalty line shows the largest amount, 2.5 × 1.5 × fPenalty. For fPenalty 10,000
            // that is 37,500.
            m_kLbLawyerContentPenalty.text = "max. " + Tools.getMoneyNumber((m_kSelectedContract.fPenalty * 2.5f * 1.5f).ToString("0.00"), 2, false);

            // Deaktiviert alle Renegotiation Folgeaktionen
            try
            {
                // For commissioned work the renegotiate button is disabled. If reaching the Button
                // throws, the exception is swallowed as above.
                m_kBtnLbLawyerRenegotiate.GetComponentInParent<Button>().interactable = false;
            }
            catch
            {
                // Fehler stört nicht
            }
        }


        // The submission comboboxes are filled only on the signed list and only for a signed
        // contract that is not yet used. Publishing contracts get the games combobox, and job
        // contracts get the concept and game comboboxes, each after a 0.25 second delay.
        if (m_kSelectedContract.bSigned && ContractType.Publisher == m_kSelectedContract.eType &&
            !m_kSelectedContract.bUsed && 2 == m_nLawyerContractStatus)
        {
            // The subpanel call is repeated with false, then the publishing games combobox fills
            // with candidates after the delay.
            m_kMainScript.setLawyerSubpanel(false);
            StartCoroutine(callFunction(false));
        }
        else if (m_kSelectedContract.bSigned && ContractType.PublisherJob == m_kSelectedContract.eType &&
                 !m_kSelectedContract.bUsed && 2 == m_nLawyerContractStatus)
        {
            m_kMainScript.setLawyerSubpanel(true);
            StartCoroutine(callFunction(true));
        }
    }
    #endregion
    #endregion

    #region Delay
    // Delay for calling comboboxes
    public IEnumerator callFunction(bool bJob)
    {
        yield return new WaitForSeconds(0.25f);

        // bJob picks the commissioned-work comboboxes. Otherwise the publishing games combobox is
        // filled with real candidates, not just reset.
        if (bJob)
        {
            initializePublishingJobGamesBomboBoxes();
        }
        else
        {
            initializePublishingGamesComboBox();
        }
    }
    #endregion

    #region Comboboxes
    // Lawyer contracts, sets combobox to default values
    public void initializePublishingGamesComboBox(bool bSetToDefault = false)
    {
        // Nothing happens unless the Law script's second lawyer subpanel is active. While it is
        // hidden, the combobox keeps its old items.
        if (m_kMainScript.m_kLawyerSubpanel2.activeSelf)
        {
            // The combobox and its backing list are rebuilt together, so their indexes stay
            // aligned with the placeholder at 0.
            m_kCbxPublishingGames.ClearItems();
            m_akPublishingGames.Clear();
            m_kCbxPublishingGames.AddItems(new ComboBoxItem(Texts.Law("No game selected")));
            m_akPublishingGames.Add(new Game(Texts.Law("No game selected")));
            m_kCbxPublishingGames.SelectItem(0);

            // Candidates are released games whose genre fits, where None on the contract accepts
            // every genre. Unless nSystem is -1, the game must also list the contract's platform
            // with the contract's system among that platform's systems.
            if (!bSetToDefault)
            {
                bool bPlatform = false;
                bool bSystem = false;
                foreach (Game kGame in GameData.Instance.Games)
                {
                    // Sets combobox to released games only
                    if (kGame.State == State.Released)
                    {
                        // Genre needs to fit the contract first, unless the contract allows any genre
                        if (m_kSelectedContract.eGenre == Genre.None || m_kSelectedContract.eGenre == kGame.Genre)
                        {
                            // A contract without a fixed system accepts every released game of a
                            // fitting genre, whatever its platforms.
                            if (m_kSelectedContract.nSystem == -1)
                            {
                                m_kCbxPublishingGames.AddItems(new ComboBoxItem(kGame.Name));
                                m_akPublishingGames.Add(kGame);
                            }
                            else
                            {
                                // The flags are reset for each game, so a match for one game does
                                // not carry over to the next.
                                bPlatform = false;
                                bSystem = false;

                                // Sets game platforms
                                foreach (KeyValuePair<int, List<int>> kPlatform in kGame.Platforms)
                                {
                                    // Platforms maps the platform enum's int value to that
                                    // platform's system numbers. Example: a contract for Console
                                    // with system 2 matches a game whose Platforms has the Console
                                    // key with 2 in its list.
                                    if (kPlatform.Key == (int)m_kSelectedContract.ePlatform)
                                    {
                                        // Sets the platform
                                        bPlatform = true;

                                        // Sets the system
                                        foreach (int nSystem in kPlatform.Value)
                                        {
                                            if (nSystem == m_kSelectedContract.nSystem)
                                            {
                                                bSystem = true;
                                            }
                                        }
                                    }
                                }
                                // Both conditions must hold. A game on the right platform but for
                                // another system does not qualify.
                                if (bPlatform && bSystem)
                                {
                                    m_kCbxPublishingGames.AddItems(new ComboBoxItem(kGame.Name));
                                    m_akPublishingGames.Add(kGame);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    // Lawyer contracts, sets all comboboxes to default values
    #region Modifying Jobcontract
    public void initializePublishingJobGamesBomboBoxes(bool bSetToDefault = false)
    {
        // Cleares all comboboxes
        m_kCbxPublishingJobMilestone.ClearItems();
        // Both comboboxes and both backing lists are cleared and given a placeholder, so their
        // indexes line up from 0.
        m_akPublishingJobMilestone.Clear();
        m_kCbxPublishingJobGames.ClearItems();
        m_akPublishingJobGames.Clear();

        // Sets all comboboxes to default
        m_kCbxPublishingJobMilestone.AddItems(new ComboBoxItem(Texts.Law("No concept selected")));
        m_akPublishingJobMilestone.Add(new Game(Texts.Law("No concept selected")));
        m_kCbxPublishingJobGames.AddItems(new ComboBoxItem(Texts.Law("No game selected")));
        m_akPublishingJobGames.Add(new Game(Texts.Law("No game selected")));
        m_kCbxPublishingJobMilestone.SelectItem(0);
        m_kCbxPublishingJobGames.SelectItem(0);

        // Enables all interactions
        m_kCbxPublishingJobMilestone.Interactable = true;
        // Everything is enabled first. Below, the stage not yet reached, or the stage already
        // done, is disabled again.
        m_kCbxPublishingJobGames.Interactable = true;
        m_kBtnLbLawyerSignJobMilestone.GetComponentInParent<Button>().interactable = true;
        m_kBtnLbLawyerSignJobGame.GetComponentInParent<Button>().interactable = true;

        // Sets all comboboxes to wished values if given
        if (m_kSelectedContract.sMilestone == string.Empty)
        {
            // With no stored milestone the concept has to be submitted first, so the game combobox
            // and its button are locked.
            m_kCbxPublishingJobGames.Interactable = false;
            m_kBtnLbLawyerSignJobGame.GetComponentInParent<Button>().interactable = false;
        }
        else
        {
            // Once a milestone is stored, its name is shown selected at index 1 and the concept
            // controls are locked, so the concept cannot be paid a second time.
            m_kCbxPublishingJobMilestone.AddItems(m_kSelectedContract.sMilestone);
            m_kCbxPublishingJobMilestone.SelectItem(1);
            m_kCbxPublishingJobMilestone.Interactable = false;
            m_kBtnLbLawyerSignJobMilestone.GetComponentInParent<Button>().interactable = false;
        }

        // Candidates are filled only when bSetToDefault is false. Otherwise both comboboxes hold
        // only their placeholders and the milestone name.
        if (!bSetToDefault)
        {
            bool bPlatform = false;
            bool bSystem = false;

            // Sets all games with concept state
            foreach (Game kGame in GameData.Instance.Games)
            {
                // Concept candidates are games in the Unvoted or Production state whose genre
                // equals the contract's genre and that list its platform and system.
                if (kGame.State == State.Unvoted || kGame.State == State.Production)
                {
                    if (m_kSelectedContract.eGenre == kGame.Genre)
                    {
                        bPlatform = false;
                        bSystem = false;

                        foreach (KeyValuePair<int, List<int>> kPlatform in kGame.Platforms)
                        {
                            if (kPlatform.Key == (int)m_kSelectedContract.ePlatform)
                            {
                                // Sets the platform
                                bPlatform = true;

                                // Sets the system
                                foreach (int nSystem in kPlatform.Value)
                                {
                                    if (nSystem == m_kSelectedContract.nSystem)
                                    {
                                        bSystem = true;
                                    }
                                }
                            }
                        }
                        if (bPlatform && bSystem)
                        {
                            m_kCbxPublishingJobMilestone.AddItems(new ComboBoxItem(kGame.Name));
                            m_akPublishingJobMilestone.Add(kGame);
                        }
                    }
                }
            }

            // Resets system and platform data variables
            bPlatform = false;
            // Game candidates must be released and carry the stored milestone's name. So only the
            // game whose name equals the submitted concept's name qualifies, still checked against
            // genre, platform and system.
            bSystem = false;

            // Sets all games with released state and given contract data
            foreach (Game kGame in GameData.Instance.Games)
            {
                if (kGame.State == State.Released)
                {
                    if (m_kSelectedContract.eGenre == kGame.Genre &&
                        m_kSelectedContract.sMilestone == kGame.Name)
                    {
                        bPlatform = false;
                        bSystem = false;

                        foreach (KeyValuePair<int, List<int>> kPlatform in kGame.Platforms)
                        {
                            if (kPlatform.Key == (int)m_kSelectedContract.ePlatform)
                            {
                                // Sets the platform
                                bPlatform = true;

                                // Sets the system
                                foreach (int nSystem in kPlatform.Value)
                                {
                                    if (nSystem == m_kSelectedContract.nSystem)
                                    {
                                        bSystem = true;
                                    }
                                }
                            }
                        }
                        if (bPlatform && bSystem)
                        {
                            m_kCbxPublishingJobGames.AddItems(new ComboBoxItem(kGame.Name));
                            m_akPublishingJobGames.Add(kGame);
                        }
                    }
                }
            }
        }
    }
    #endregion

    // Notary, sets combobox to default values
    #region Engine option
    public void initializeNotaryComboBoxes(bool bSetToDefault = false)
    {
        m_kCbxNotaryEngine.ClearItems();
        // Only the price field's placeholder text is set here.
        kIFNotaryPrice.placeholder.GetComponent<Text>().text = Texts.Law("No price selected");
        m_kCbxNotaryLicense.ClearItems();
        // The backing lists are cleared together with the comboboxes and given placeholders, so
        // index 0 means nothing selected, which sellEngine checks for.
        m_akNotaryEngines.Clear();
        m_akNotaryPrices.Clear();
        m_akNotaryLicenses.Clear();

        m_kCbxNotaryEngine.AddItems(new ComboBoxItem(Texts.Law("No engine selected")));
        m_akNotaryEngines.Add(new Engine(Texts.Law("No engine selected")));
        m_akNotaryPrices.Add(0);
        m_kCbxNotaryLicense.AddItems(new ComboBoxItem(Texts.Law("No license model selected")));
        m_akNotaryLicenses.Add(EngineLicense.None);

        m_kCbxNotaryEngine.SelectItem(0);
        m_kCbxNotaryLicense.SelectItem(0);

        if (!bSetToDefault)
        {
            #region Engine
            // Sets the engines
            foreach (Engine kEngine in GameData.Instance.Engines)
            {
                // Only released, self-developed engines from the player's own Engines can be
                // offered for sale.
                if (kEngine.SelfDevelopment && kEngine.State == State.Released)
                {
                    m_kCbxNotaryEngine.AddItems(new ComboBoxItem(kEngine.Name));
                    m_akNotaryEngines.Add(kEngine);
                }
            }
            #endregion

            #region License
            // Sets the licenses
            m_kCbxNotaryLicense.AddItems(Texts.Misc("56"));
            // Complete and Projectbased are added to the backing list in the same order as the two
            // items, so SelectedIndex 1 and 2 map to them.
            m_akNotaryLicenses.Add(EngineLicense.Complete);
            m_kCbxNotaryLicense.AddItems(Texts.Misc("57"));
            m_akNotaryLicenses.Add(EngineLicense.Projectbased);
            #endregion

            m_kCbxNotaryEngine.SelectItem(0);
            m_kCbxNotaryLicense.SelectItem(0);
        }
    }
    #endregion
    #endregion
    #region LawyerFunctions
    // Hides all comboboxes of the lawyer panel
    public void cbxLawyerBack()
    {
        // Closes the open drop-downs. If any of the four calls throws, the remaining ones are
        // skipped and the exception is swallowed.
        try
        {
            m_kLawyerContractSortBy.HideItems();
            m_kCbxPublishingGames.HideItems();
            m_kCbxPublishingJobGames.HideItems();
            m_kCbxPublishingJobMilestone.HideItems();
        }
        catch
        {
            // * this error is not so interesting
        }
    }
    #endregion
    #region LicenseFunctions
    // Hides all comboboxes of the notary panel
    public void cbxNotaryBack()
    {
        m_kCbxNotaryEngine.HideItems();
        m_kCbxNotaryLicense.HideItems();
    }

    // Updates the details of the selected license
    public void initializeLicenseDetails(License kLicense)
    {
        // The list row is matched by the license's nID as a string. From here on this license is
        // the one buyLicense buys.
        m_kNotaryLicenseList.setActive(kLicense.nID.ToString());
        m_kSelectedLicense = kLicense;

        m_kLbNotaryHeaderDesc.text = m_kSelectedLicense.sName;
        m_kLbNotaryContentDesc1.text = m_kSelectedLicense.sDesc;
        // The genre name and the genre description both use the genre enum's int value, as a
        // string, as their key.
        m_kLbNotaryContentGenre.text = Texts.Genre(((int)m_kSelectedLicense.eGenre).ToString());
        m_kLbNotaryContentGenreDesc.text = getGenreDesc(((int)m_kSelectedLicense.eGenre).ToString());
        m_kLbNotaryContentLicensingPeriod.text = m_kSelectedLicense.nLicensingTimeInYears.ToString() + " " + Texts.Law("years");
        // Popularity is shown as a percentage with two decimals. For example 0.372 gives "%
        // 37.20".
        m_kLbNotaryContentPopularity.text = "% " + (m_kSelectedLicense.fPopularity * 100.0f).ToString("0.00");
        // fActualPrice is also the amount buyLicense charges and books.
        m_kLbNotaryContentPrice2.text = Tools.getMoneyNumber(m_kSelectedLicense.fActualPrice.ToString("0.00"), 2, false);
    }
    #endregion
    #region EngineFunctions
    #region Generic function checkEngineChanges
    // Buying process of the selected engine
    public void buyEngine()
    {
        // Shows a note and stops when no engine is selected, or when the account is below the
        // price. An account equal to the price is enough.
        if (null == m_kSelectedEngine)
        {
            m_kGameManager.Hud.showNote(Texts.Law("Please select an engine from the list!"));
            return;
        }
        else if (m_kSelectedEngine.Price > GameData.Instance.CorporateAccount)
        {
            m_kGameManager.Hud.showNote(Texts.Law("To acquire this engine you havn't enough money!"));
            return;
        }
        // The engine moves from PublicEngines to the player's Engines. Its price is taken from the
        // account and booked as an engine expense in the latest balance sheet.
        GameData.Instance.Engines.Add(m_kSelectedEngine);
        GameData.Instance.PublicEngines.Remove(m_kSelectedEngine);

        GameData.Instance.CorporateAccount -= m_kSelectedEngine.Price;
        GameData.Instance.BalanceSheets.Last().OutgoingsEngines += m_kSelectedEngine.Price;

        // Clearing the selection and rebuilding tab 1 takes the bought engine off the list.
        m_kSelectedEngine = null;
        initializeNotarySubpanel(1);
    }

    // Selling process of the selected engine
    public void sellEngine(bool bStop)
    {
        // bStop false offers one of the player's engines for sale. true withdraws the engine
        // picked on the list of own engines on sale.
        if (!bStop)
        {
            // Index 0 of each combobox is the placeholder, so it counts as no choice and stops the
            // sale with a note.
            if (m_kCbxNotaryEngine.SelectedIndex == 0)
            {
                m_kGameManager.Hud.showNote(Texts.Law("Please select an engine from the drown-down menu!"));
                return;
            }
            else if (kIFNotaryPrice.text == string.Empty)
            {
                m_kGameManager.Hud.showNote(Texts.Law("No price selected"));
                return;
            }
            else if (m_kCbxNotaryLicense.SelectedIndex == 0)
            {
                m_kGameManager.Hud.showNote(Texts.Law("Please select a license model from the drown-down menu!"));
                return;
            }

            foreach (Engine kEngine in GameData.Instance.Engines)
            {
                // The engine chosen in the combobox is found in the player's Engines by reference,
                // through the parallel list.
                if (kEngine == m_akNotaryEngines[m_kCbxNotaryEngine.SelectedIndex])
                {
                    foreach (Engine kPublicEngine in GameData.Instance.PublicEngines)
                    {
                        // A duplicate offer is detected by engine name. It is refused before the
                        // price and license are written, so the engine on sale keeps its own.
                        if (kPublicEngine.Name == kEngine.Name)
                        {
                            m_kGameManager.Hud.showNote(Texts.Law("You are already selling this engine!"));
                            return;
                        }
                    }
                    // The typed price is parsed with int.Parse. The license model comes from the
                    // parallel list, so for example index 2 gives Projectbased.
                    kEngine.Price = int.Parse(kIFNotaryPrice.text);
                    kEngine.License = m_akNotaryLicenses[m_kCbxNotaryLicense.SelectedIndex];
                    GameData.Instance.PublicEngines.Add(kEngine);
                }
            }

        }
        else
        {
            if (null == m_kSelectedSoldEngine)
            {
                m_kGameManager.Hud.showNote(Texts.Law("Please select an engine from the list!"));
                return;
            }

            // Withdrawing removes only the public offer. The engine stays in the player's Engines.
            GameData.Instance.PublicEngines.Remove(m_kSelectedSoldEngine);
        }

        // Tab 2 is rebuilt, and initializeNotarySubpanel clears both engine selections before the
        // two lines below do the same.
        initializeNotarySubpanel(2);
        m_kSelectedEngine = null;
        m_kSelectedSoldEngine = null;
    }

    // Buying process of the selected license
    public void buyLicense()
    {
        // Shows a note and stops when nothing is selected, or when the account, compared as
        // decimal, is below fActualPrice.
        if (null == m_kSelectedLicense)
        {
            m_kGameManager.Hud.showNote(Texts.Law("Please select a license from the list!"));
            return;
        }
        else if ((decimal)m_kSelectedLicense.fActualPrice > GameData.Instance.CorporateAccount)
        {
            m_kGameManager.Hud.showNote(Texts.Law("To acquire this license you havn't enough money!"));
            return;
        }

        foreach (License license in GameData.Instance.Licenses)
        {
            // The license is matched by reference. Buying marks it owned, records the buy date and
            // moves nYear one licensing period ahead, so its next sale falls a period later: nYear
            // 2004 with a 3-year period becomes 2007.
            if (license == m_kSelectedLicense)
            {
                license.bOwnThis = true;
                license.nBuyDay = Timeline.Instance.Day;
                license.nBuyMonth = Timeline.Instance.Month;
                license.nBuyYear = Timeline.Instance.Year;
                license.nYear += license.nLicensingTimeInYears;

                // The price is taken from the account as decimal and booked as float in the latest
                // balance sheet's license expenses.
                GameData.Instance.CorporateAccount -= (decimal)license.fActualPrice;
                GameData.Instance.BalanceSheets.Last().OutgoingsLicenses += license.fActualPrice;

                m_kSelectedLicense = null;
                // Rebuilding tab 0 takes the license off the list of unowned licenses, because
                // bOwnThis is now true.
                initializeNotarySubpanel(0);
                return;
            }
        }

        // Reached only when the selected license is not found in GameData.Licenses. Nothing is
        // charged, and the list is rebuilt.
        initializeNotaryLicenseScrollList();
    }
    #endregion
    #region Methods
    // Checks changes of the engine combobox
    public void checkEngineChanges()
    {
        // The combobox index picks the engine from the parallel list, so index 0 shows the details
        // of the placeholder engine.
        initializeEngineDetails(m_akNotaryEngines[m_kCbxNotaryEngine.SelectedIndex]);
    }

    // Updates the selection of an engine
    public void selectPublicEngine(Engine kEngine)
    {
        // Marks the row by engine name and makes the engine the one buyEngine buys.
        m_kNotaryEngineList.setActive(kEngine.Name);
        initializeEngineDetails(kEngine);
    }

    // Updates the selection of a sold engine
    public void selectSoldEngine(Engine kEngine)
    {
        // Only records the engine for withdrawal. No details are shown, and m_kSelectedEngine
        // keeps its value.
        m_kNotaryEngineList.setActive(kEngine.Name);
        m_kSelectedSoldEngine = kEngine;
    }
    #endregion
    #endregion

    #region GenreFunctions
    // Returns the genre description of a selected genre
    public string getGenreDesc(string sID)
    {
        // The resource is loaded and parsed on every call. The genre id is passed as the row key
        // and GameData's Language + 1 as the column.
        TextAsset txtAsset = (TextAsset)Resources.Load("Localization/Genres/GenresDescriptions", typeof(TextAsset));
        Parser parser = new Parser(txtAsset, Defines.Genres.DescriptionLocalizationColumns);
        return parser.text(sID, GameData.Instance.Language+1);
    }
    #endregion
    #region EventsFunctions
    #region Lawyer event options
    // Publishes the game to the selected contract
    public void publishGame()
    {
        #region Error-Switches
        // Index 0 is the placeholder game, so nothing is published.
        if (m_kCbxPublishingGames.SelectedIndex == 0)
        {
            m_kGameManager.Hud.showNote(Texts.Law("Please select a game from the drop-down menu!"));
            return;
        }

        #region Quality Check for publish contract
        // calculateGameQuality is compared on a 0 to 100 scale against fQuality as a fraction. For
        // example fQuality 0.45 needs a quality of at least 45.
        if (m_akPublishingGames[m_kCbxPublishingGames.SelectedIndex].calculateGameQuality() < m_kSelectedContract.fQuality * 100)
        {
            m_kGameManager.Hud.showNote(Texts.Law("The quality of the game does not meet the quality requirements of the contract!"));
            return;
        }
        #endregion
        #endregion

        // The purchase factor is random and depends on the game's budget: 5 to 20 for Low, 25 to
        // 40 for Middle and 45 to 60 for any other budget.
        float fPurchase = m_akPublishingGames[m_kCbxPublishingGames.SelectedIndex].Budget == Budget.Low ?
                          Random.Range(5.0f, 20.0f) :
                          (m_akPublishingGames[m_kCbxPublishingGames.SelectedIndex].Budget == Budget.Middle ?
                          Random.Range(25.0f, 40.0f) :
                          Random.Range(45.0f, 60.0f));

        // The payment is factor × fPurchase × fShare. Example: factor 10, fPurchase 20,000 and
        // fShare 0.1 give 20,000, which goes to the account, to the game's contract income and to
        // the latest balance sheet.
        GameData.Instance.CorporateAccount += (decimal)(fPurchase * m_kSelectedContract.fPurchase * m_kSelectedContract.fShare);
        m_akPublishingGames[m_kCbxPublishingGames.SelectedIndex].fIncomeContract += fPurchase * m_kSelectedContract.fPurchase * m_kSelectedContract.fShare;
        GameData.Instance.BalanceSheets.Last().IncomePublisher += fPurchase * m_kSelectedContract.fPurchase * m_kSelectedContract.fShare;

        m_kGameManager.Hud.showNote(Regex.Replace(Texts.Law("You've passed the game and get %X for the guaranteed purchase amount!"), "%X", Tools.getMoneyNumber((fPurchase * m_kSelectedContract.fPurchase * m_kSelectedContract.fShare).ToString("0.00"), 2, false)));

        foreach (Game kGame in GameData.Instance.Games)
        {
            // Searches the selected game
            if (kGame == m_akPublishingGames[m_kCbxPublishingGames.SelectedIndex])
            {
                // The game becomes Published and keeps the contract as its Publisher, which is how
                // the concluded publishing list finds the contract later.
                kGame.State = State.Published;
                m_kSelectedContract.bUsed = true;
                kGame.Publisher = m_kSelectedContract;
                kGame.PublishingDate = Timeline.Instance.Time;

                // The game's price is the random factor cut to an int, so 37.8 becomes 37.
                kGame.Price = (int)fPurchase;

                // In mission mode, reputation changes only from mission 6 on, outside the tutorial.
                if (GameData.Instance.MISSION)
                {
                    if (GameData.Instance.MISSION_NUMBER >= 6)
                    {
                        // The reputation change is the rating's distance from 0.5, times 100, with
                        // its sign. Example: rating 0.8 gives +30, and rating 0.2 gives -30.
                        m_kGameManager.Hud.changeReputationRelative((kGame.calculateGameRating() - 0.5f) * 100.0f);
                    }
                }
                else
                {
                    // Outside mission mode the rating-based reputation change always applies.
                    m_kGameManager.Hud.changeReputationRelative((kGame.calculateGameRating() - 0.5f) * 100.0f);
                }
                
                // The cover path uses the budget's int value plus 2, and the rating is passed as a
                // whole percentage.
                m_kGameManager.Hud.startCoRoutineShowMiddleNote(MiddleNodeType.ProductReleased, kGame.Name, string.Empty, "Textures/Production/PreviewCover/" + ((int)kGame.Budget + 2).ToString(), string.Empty, (int)(kGame.calculateGameRating() * 100.0f), 0.0f, false);

                break;
            }
        }

        // Removes contract
        foreach (Contract kContract in GameData.Instance.Contracts)
        {
            // The loop breaks right after the removal, so the foreach does not go on over a list
            // it has just changed.
            if (kContract == m_kSelectedContract)
            {
                GameData.Instance.Contracts.Remove(kContract);
                break;
            }
        }

        #region Clear contract when closed
        // The Law script's toggle handler is called with the status that is currently shown.
        m_kMainScript.onTglLawyerContractClick(m_nLawyerContractStatus);
        #endregion
    }

    // Publishes a concept
    public void publishJobMilestone()
    {
        // Error switch
        if (m_kCbxPublishingJobMilestone.SelectedIndex == 0)
        {
            m_kGameManager.Hud.showNote(Texts.Law("Please select a concept from the drop-down menu!"));
            return;
        }

        // Storing the concept's name unlocks the game stage, because the job comboboxes then offer
        // only released games with that name.
        m_kSelectedContract.sMilestone = m_akPublishingJobMilestone[m_kCbxPublishingJobMilestone.SelectedIndex].Name;

        #region Jobcontract Improvement
        m_kGameManager.Hud.showNote(Regex.Replace(Texts.Law("You have reached the milestone and earn %X!"), "%X", Tools.getMoneyNumber((m_kSelectedContract.fPenalty * 1.5f).ToString("0.00"), 2, false)));
        // The milestone pays 1.5 × fPenalty, for example 15,000 for fPenalty 10,000. It is booked
        // as commissioned-work income.
        GameData.Instance.CorporateAccount += (decimal)(m_kSelectedContract.fPenalty * 1.5f);
        GameData.Instance.BalanceSheets.Last().IncomePublisherJob += m_kSelectedContract.fPenalty * 1.5f;
        #endregion

        // The details are re-read so the job comboboxes pick up the stored milestone. Until then
        // the button is off, so a second click doesn't pay the milestone again.
        m_kBtnLbLawyerSignJobMilestone.GetComponentInParent<Button>().interactable = false;
        StartCoroutine(callContractDetails(m_kSelectedContract));
    }

    // Publishes a game
    public void publishJobGame()
    {
        // Error switch
        if (m_kCbxPublishingJobGames.SelectedIndex == 0)
        {
            m_kGameManager.Hud.showNote(Texts.Law("Please select a game from the drop-down menu!"));
            return;
        }

        #region Quality Check for publish release contract
        // The same quality rule as in publishGame applies: the game's quality on a 0 to 100 scale
        // must reach fQuality × 100.
        if (m_akPublishingJobGames[m_kCbxPublishingJobGames.SelectedIndex].calculateGameQuality() < m_kSelectedContract.fQuality * 100)
        {
            m_kGameManager.Hud.showNote(Texts.Law("The quality of the game does not meet the quality requirements of the contract!"));
            return;
        }
        #endregion

        #region Jobcontract Improvement

        m_kGameManager.Hud.showNote(Regex.Replace(Texts.Law("You have submitted the game, and your contract is therefore fulfilled. The remaining amount of %X will be credited to you!"), "%X", Tools.getMoneyNumber((m_kSelectedContract.fPenalty * 2.5f).ToString("0.00"), 2, false)));
        // The final stage pays 2.5 × fPenalty. Together with 1 × at signing and 1.5 × for the
        // concept, fPenalty 10,000 adds up to 50,000.
        GameData.Instance.CorporateAccount += (decimal)(m_kSelectedContract.fPenalty * 2.5f);
        GameData.Instance.BalanceSheets.Last().IncomePublisherJob += m_kSelectedContract.fPenalty * 2.5f;
        #endregion

        foreach (Game kGame in GameData.Instance.Games)
        {
            // Searches the selected game
            if (kGame == m_akPublishingJobGames[m_kCbxPublishingJobGames.SelectedIndex])
            {
                // Unlike publishGame, the game becomes Sold, with no price, reputation change or
                // release note. The concluded publishing list still picks up Sold games'
                // Publisher.
                kGame.State = State.Sold;
                m_kSelectedContract.bUsed = true;
                kGame.Publisher = m_kSelectedContract;
                kGame.PublishingDate = Timeline.Instance.Time;
                break;
            }
        }

        // Removes contract
        foreach (Contract kContract in GameData.Instance.Contracts)
        {
            // As in publishGame, the loop stops right after the removal.
            if (kContract == m_kSelectedContract)
            {
                GameData.Instance.Contracts.Remove(kContract);
                break;
            }
        }

        #region Clear contract when closed
        m_kMainScript.onTglLawyerContractClick(m_nLawyerContractStatus);
        #endregion
    }
    #endregion
    #endregion
    #region RenegotiateFunction
    #region Sign Button
    // Signs the selected contract
    public void signContract()
    {
        // Error switch
        if (m_kSelectedContract == null)
        {
            m_kGameManager.Hud.showNote(Texts.Law("Please select a contract from the scroll-list!"));
            return;
        }

        // Signing moves the contract from the available list to the signed list. The list rebuilt
        // below still shows the old status, so the contract drops out of view.
        m_kSelectedContract.bSigned = true;

        // Commissioned work pays the first milestone on signing
        if (ContractType.PublisherJob == m_kSelectedContract.eType)
        {
            GameData.Instance.CorporateAccount += (decimal)m_kSelectedContract.fPenalty;
            GameData.Instance.BalanceSheets.Last().IncomePublisherJob += m_kSelectedContract.fPenalty;
        }

        initializeLabels();
        // The rebuilt list opens its first contract after the delay. m_kSelectedContract is
        // cleared right away and set again when those details load.
        initializeLawyerScrollList(m_nLawyerContractType, m_nLawyerContractStatus, true);
        m_kSelectedContract = null;
    }
    #endregion
    #region Renegotiation Button
    /// <summary>
    /// One random round of bargaining. It raises the share and lowers the quality and purchase
    /// requirements by a rate that depends on mood, and each round costs mood until the offer is
    /// withdrawn.
    /// </summary>
    public void renegotiateContract()
    {
        // Error switch
        if (m_kSelectedContract == null)
        {
            m_kGameManager.Hud.showNote(Texts.Law("Please select a contract from the scroll-list!"));
            return;
        }
        else if (m_kSelectedContract.fQuality <= 0.25f)
        {
            // Once fQuality is 0.25 or lower, no further round is allowed.
            m_kGameManager.Hud.showNote(Texts.Law("You cannot negotiate any longer. The minimum quality requirements are met. You have nothing left to offer!"));
            return;
        }

        // The offer rate is random between 10% and 75% of fMood and is capped at 1. For example
        // fMood 0.8 gives a value between 0.08 and 0.6.
        float fOfferRate = Random.Range(0.10f * m_kSelectedContract.fMood, 0.75f * m_kSelectedContract.fMood);
        if (fOfferRate > 1f)
        {
            fOfferRate = 1f;
        }
        // The lawyer rate lies between 0.01 and the offer rate. The negotiation rate is that rate
        // times another random value from 0.01 to 1, so it is a fraction of the lawyer rate.
        float fLawyerRate = Random.Range(0.01f, fOfferRate);
        float fNegotiationRate = Random.Range(0.01f, 1f);
        fNegotiationRate = fLawyerRate * fNegotiationRate;

        // When the rate reaches the current share, a quarter of it is applied, otherwise half.
        // Example: rate 0.04 with fShare 0.1 applies half, so share +0.02, quality −0.025 and
        // purchase cut by 2%.
        if (fNegotiationRate >= m_kSelectedContract.fShare)
        {
            m_kSelectedContract.fShare += fNegotiationRate * 0.25f;
            m_kSelectedContract.fQuality -= (fNegotiationRate * 0.25f) * 1.25f;
            m_kSelectedContract.fPurchase -= (m_kSelectedContract.fPurchase) * (fNegotiationRate * 0.25f);
        }
        else
        {
            m_kSelectedContract.fShare += fNegotiationRate * 0.5f;
            m_kSelectedContract.fQuality -= (fNegotiationRate * 0.5f) * 1.25f;
            m_kSelectedContract.fPurchase -= (m_kSelectedContract.fPurchase) * (fNegotiationRate * 0.5f);
        }

        // Values are cut down to steps of 0.0025 for share and quality, and 250 for purchase. For
        // example share 0.1213 becomes 0.12, and purchase 19,600 becomes 19,500.
        m_kSelectedContract.fShare -= (m_kSelectedContract.fShare % 0.0025f);
        m_kSelectedContract.fQuality -= (m_kSelectedContract.fQuality % 0.0025f);
        m_kSelectedContract.fPurchase -= (m_kSelectedContract.fPurchase % 250f);

        // The limits apply after the rounding: share at least 0.05, quality at most 0.985 and
        // purchase at least 1,000.
        if (m_kSelectedContract.fShare < 0.05f)
        {
            m_kSelectedContract.fShare = 0.05f;
        }
        if (m_kSelectedContract.fQuality > 0.985f)
        {
            m_kSelectedContract.fQuality = 0.985f;
        }
        if (m_kSelectedContract.fPurchase < 1000f)
        {
            m_kSelectedContract.fPurchase = 1000f;
        }
        // Every round lowers fMood by the lawyer rate times a random 1.8 to 2.6. For example a
        // rate of 0.2 lowers it by 0.36 to 0.52.
        m_kSelectedContract.fMood -= (fLawyerRate * Random.Range(1.80f, 2.6f));

        #region Disappearing Contractoffer
        // At a mood of 0.01 or less the offer is removed from GameData and the list is rebuilt.
        // Otherwise the new terms are shown after the delay.
        if (m_kSelectedContract.fMood <= 0.01f)
        {
            GameData.Instance.Contracts.Remove(m_kSelectedContract);
            initializeLabels();
            initializeLawyerScrollList(m_nLawyerContractType, m_nLawyerContractStatus, true);
            m_kSelectedContract = null;
        }
        else
        {
            StartCoroutine(callContractDetails(m_kSelectedContract));
        }
        #endregion
    }
    #endregion
    #endregion
    #region EngineChanges
    // Updates the engine details
    #region Selectiondetails for engines
    public void initializeEngineDetails(Engine kEngine)
    {
        // The engine becomes the selection that buyEngine uses, even when it comes from the sale
        // combobox.
        m_kSelectedEngine = kEngine;
        m_kLbNotaryHeaderEngine2.text = m_kSelectedEngine.Name;
        m_kLbNotaryContentDesc2.text = m_kSelectedEngine.Desc;

        List<string> asFeatures = new List<string>();
        // Technology IDs are turned into names by the GameManager. The tech list builds only when
        // m_kSelectedEngine is set, which it now is.
        foreach (NewTechnology kTechnology in m_kSelectedEngine.Technologies)
        {
            asFeatures.Add(m_kGameManager.Technology.getTechnologyNameByID(kTechnology.ID));
        }
        initializeNotaryTechScrollList(asFeatures);
    }
    #endregion
    #endregion
}
