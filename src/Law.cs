/// <summary>
/// Runs the law office scene, where two pairs of 3D doors open a notary panel and a lawyer panel.
/// Each UI callback here shows or hides panels and then hands the data work to LawGUIHelper. The
/// door hover and click handlers do nothing while either panel is open. The lawyer view is keyed by
/// two ints, contract type and contract status: the click and toggle handlers set them, and the
/// scroll callback and setLawyerSubpanel read them. onBack closes whichever panel is open, or else
/// opens the map. The public bBlock flags can suppress single actions.
/// </summary>
public class Law : Scene {
    /// <summary>
    /// Found by the object name "Scripts" in Awake. Every list, detail and purchase operation in
    /// this class goes through it.
    /// </summary>
    private LawGUIHelper m_kLawHelper;

    public UnityEngine.GameObject m_kNotarDoor1, m_kNotarDoor2;
    public UnityEngine.GameObject m_kLawDoor1, m_kLawDoor2;
    public UnityEngine.GameObject m_kMissionCanvas;
    public UnityEngine.GameObject m_kNotaryPanel, m_kLawyerPanel;
    public UnityEngine.GameObject m_kNotarySubpanel1, m_kNotarySubpanel2;
    public UnityEngine.GameObject m_kNotarySubSubpanel1, m_kNotarySubSubpanel2;
    public UnityEngine.GameObject m_kLawyerSubpanel1, m_kLawyerSubpanel2, m_kLawyerSubpanel3;
    public UnityEngine.UI.Toggle[] m_kTglNotary;
    public UnityEngine.UI.Toggle[] m_kTglLawyer;
    public UnityEngine.UI.Text m_kLbLicenseBtn;
    public UnityEngine.UI.Button m_kBtnLicenseBuy;

    /// <summary>
    /// Cached in Awake from the door objects. The notary doors play clip "law_door_anim_1" and the
    /// lawyer doors play "law_door_anim".
    /// </summary>
    private UnityEngine.Animation m_kNotarDoor1Animation, m_kNotarDoor2Animation;
    private UnityEngine.Animation m_kLawDoor1Animation, m_kLawDoor2Animation;

    /// <summary>
    /// Each flag gates one action: opening a panel, leaving a panel, opening the map from onBack,
    /// or renegotiating. Awake clears them all unless mission mode is on with a mission number
    /// below 6, in which case they keep their assigned values.
    /// </summary>
    public bool bBlockNotar = false;
    public bool bBlockNotarBack = false;
    public bool bBlockLawyer = false;
    public bool bBlockLawyerBack = false;
    public bool bBlockEscape = false;
    public bool bBlockRenegotiate = false;

    /// <summary>
    /// Set by onBtnNotaryClick: false for tab 1 and true for tab 2. onScrollNotaryEngine uses it to
    /// choose between selectPublicEngine and selectSoldEngine.
    /// </summary>
    private bool m_bSoldEngine;
    /// <summary>
    /// Latch so the day-20 refresh in Update runs only once. It is cleared when Day reaches 21.
    /// </summary>
    private bool m_bUpdated;
    /// <summary>
    /// Both values are 0 while no lawyer view is open. on3dObject sets both to 1 and onBack resets
    /// them to 0. A status of 1 or 2 looks contracts up in GameData.Contracts. A status of 3 looks
    /// them up on games or boxes, depending on the type.
    /// </summary>
    private int m_nLawyerContractType, m_nLawyerContractStatus;
    /// <summary>
    /// Toggled by onBtnNotaryLicenceShow and reset to false on any notary tab click.
    /// </summary>
    public bool m_bShowOwnLicenses;

    protected override void Awake() {
        base.Awake();

        // Without a game manager the rest of the setup is skipped, so the helper, animations and
        // use objects are not wired.
        if (m_kGameManager == null) {
            return;
        }

        m_kLawHelper = Tools.findGameObject<LawGUIHelper>("Scripts");

        m_kNotarDoor1Animation = m_kNotarDoor1.GetComponent<UnityEngine.Animation>();
        m_kNotarDoor2Animation = m_kNotarDoor2.GetComponent<UnityEngine.Animation>();
        m_kLawDoor1Animation = m_kLawDoor1.GetComponent<UnityEngine.Animation>();
        m_kLawDoor2Animation = m_kLawDoor2.GetComponent<UnityEngine.Animation>();

        // Added in the same order as the index checks in the hover and click handlers, where 0 and
        // 1 are the notary doors and 2 and 3 are the lawyer doors.
        m_akUseObject.Add(m_kNotarDoor1.GetComponent<UseObject>());
        m_akUseObject.Add(m_kNotarDoor2.GetComponent<UseObject>());
        m_akUseObject.Add(m_kLawDoor1.GetComponent<UseObject>());
        m_akUseObject.Add(m_kLawDoor2.GetComponent<UseObject>());

        if (GameData.Instance.MISSION && GameData.Instance.MISSION_NUMBER < 6) {
            m_kMissionCanvas.SetActive(true);
        } else {
            bBlockNotar = false;
            bBlockNotarBack = false;
            bBlockLawyer = false;
            bBlockLawyerBack = false;
            bBlockEscape = false;
            bBlockRenegotiate = false;
        }

        // Music restarts only when another track is active or nothing is playing. Re-entering the
        // scene while the law music runs leaves it uninterrupted.
        if (m_kGameManager.m_sActiveMusic != "Law-Music" || !m_kGameManager.Sound.isSoundPlaying()) {
            m_kGameManager.m_sActiveMusic = "Law-Music";
            StartCoroutine(m_kGameManager.Sound.playMusic("Law-Music", true, GameData.Instance.MusicVolume));
        }

        m_bShowOwnLicenses = false;

        m_kLbLicenseBtn.text = Texts.Law("Purchased licenses");
        // Starting at 0 means setLawyerSubpanel shows no subpanel until a lawyer door has been
        // clicked.
        m_nLawyerContractType = 0;
        m_nLawyerContractStatus = 0;
        m_bSoldEngine = false;
        m_bUpdated = false;
    }

    protected override void Update() {
        // While the tab-2 sub-subpanel is visible, the helper is polled every frame for engine
        // changes.
        if (m_kNotarySubSubpanel2.activeSelf) {
            m_kLawHelper.checkEngineChanges();
        }

        // Due to law contracts issues, both labels and lawyer contracts will be
        // updated when the player is in the Law office AND time has passed
        if (m_kLawyerPanel.activeSelf && Timeline.Instance.Day == 20 && !m_bUpdated) {
            m_kLawHelper.initializeLabels();
            m_kLawHelper.initializeLawyerFilter();
            m_kLawHelper.initializeLawyerScrollList(m_nLawyerContractType, m_nLawyerContractStatus, false);
            m_bUpdated = true;
        }

        // Re-arms the latch. For example, if the player is in the lawyer panel on day 20, the
        // refresh runs on the first frame and not again that day; day 21 allows it on the next day
        // 20. The refresh passes false as its last argument, while the toggle handler passes true.
        if (Timeline.Instance.Day == 21) {
            m_bUpdated = false;
        }
    }

    public override void changeLanguage() {
        base.changeLanguage();
        // Rebuilds the helper's buttons and labels so they pick up the new language texts.
        m_kLawHelper.initializeButtons();
        m_kLawHelper.initializeLabels();
    }

    public override void hovered3dObject(int nIndex) {
        // While a panel is open, the doors are inert, so they neither animate nor change the HUD
        // hint.
        if (m_kLawyerPanel.activeSelf || m_kNotaryPanel.activeSelf) {
            return;
        }

        // Opening plays the clip forward at speed 1. If the clip is already running, for example
        // mid-close, CrossFade is used so it keeps its current time and simply runs the other way.
        if (nIndex == 0 || nIndex == 1) {
            m_kNotarDoor1Animation["law_door_anim_1"].speed = 1.0f;
            if (!m_kNotarDoor1Animation.IsPlaying("law_door_anim_1")) {
                m_kNotarDoor1Animation.Play("law_door_anim_1");
            }
            else {
                m_kNotarDoor1Animation.CrossFade("law_door_anim_1");
            }

            m_kNotarDoor2Animation["law_door_anim_1"].speed = 1.0f;
            if (!m_kNotarDoor2Animation.IsPlaying("law_door_anim_1")) {
                m_kNotarDoor2Animation.Play("law_door_anim_1");
            }
            else {
                m_kNotarDoor2Animation.CrossFade("law_door_anim_1");
            }

            Tools.findGameObject<GameManager>("GameManager").Hud.onHover(19);
        }
        else if (nIndex == 2 || nIndex == 3) {
            m_kLawDoor1Animation["law_door_anim"].speed = 1.0f;
            if (!m_kLawDoor1Animation.IsPlaying("law_door_anim")) {
                m_kLawDoor1Animation.Play("law_door_anim");
            }
            else {
                m_kLawDoor1Animation.CrossFade("law_door_anim");
            }

            m_kLawDoor2Animation["law_door_anim"].speed = 1.0f;
            if (!m_kLawDoor2Animation.IsPlaying("law_door_anim")) {
                m_kLawDoor2Animation.Play("law_door_anim");
            }
            else {
                m_kLawDoor2Animation.CrossFade("law_door_anim");
            }

            Tools.findGameObject<GameManager>("GameManager").Hud.onHover(20);
        }
    }

    public override void unHovered3dObject(int nIndex) {
        if (m_kLawyerPanel.activeSelf || m_kNotaryPanel.activeSelf) {
            return;
        }

        if (nIndex == 0 || nIndex == 1) {
            // Closing plays the same clip backwards at speed -1. When the clip is idle, its time
            // is first set to its length so the reverse run has somewhere to go. For example, with
            // a length of 1.0, time starts at 1.0 and runs down to 0.
            m_kNotarDoor1Animation["law_door_anim_1"].speed = -1.0f;
            if (!m_kNotarDoor1Animation.IsPlaying("law_door_anim_1")) {
                m_kNotarDoor1Animation["law_door_anim_1"].time = m_kNotarDoor1Animation["law_door_anim_1"].length;
                m_kNotarDoor1Animation.Play("law_door_anim_1");
            }
            else {
                m_kNotarDoor1Animation.CrossFade("law_door_anim_1");
            }

            m_kNotarDoor2Animation["law_door_anim_1"].speed = -1.0f;
            if (!m_kNotarDoor2Animation.IsPlaying("law_door_anim_1")) {
                m_kNotarDoor2Animation["law_door_anim_1"].time = m_kNotarDoor2Animation["law_door_anim_1"].length;
                m_kNotarDoor2Animation.Play("law_door_anim_1");
            }
            else {
                m_kNotarDoor2Animation.CrossFade("law_door_anim_1");
            }

            Tools.findGameObject<GameManager>("GameManager").Hud.outHover();
        }
        else if (nIndex == 2 || nIndex == 3) {
            m_kLawDoor1Animation["law_door_anim"].speed = -1.0f;
            if (!m_kLawDoor1Animation.IsPlaying("law_door_anim")) {
                m_kLawDoor1Animation["law_door_anim"].time = m_kLawDoor1Animation["law_door_anim"].length;
                m_kLawDoor1Animation.Play("law_door_anim");
            }
            else {
                m_kLawDoor1Animation.CrossFade("law_door_anim");
            }

            m_kLawDoor2Animation["law_door_anim"].speed = -1.0f;
            if (!m_kLawDoor2Animation.IsPlaying("law_door_anim")) {
                m_kLawDoor2Animation["law_door_anim"].time = m_kLawDoor2Animation["law_door_anim"].length;
                m_kLawDoor2Animation.Play("law_door_anim");
            }
            else {
                m_kLawDoor2Animation.CrossFade("law_door_anim");
            }

            Tools.findGameObject<GameManager>("GameManager").Hud.outHover();
        }
    }

    public override void on3dObject(int nIndex) {
        if (m_kLawyerPanel.activeSelf || m_kNotaryPanel.activeSelf) {
            return;
        }

        // Colliders are switched off so the doors cannot be hovered or clicked behind the open
        // panel.
        if ((nIndex == 0 || nIndex == 1) && !bBlockNotar) {
            setCollider(false);

            m_kNotaryPanel.SetActive(true);
            m_kLawHelper.initializeNotaryPanel();

            m_kGameManager.Hud.setOverviewVisibility(false);
        }
        else if ((nIndex == 2 || nIndex == 3) && !bBlockLawyer) {
            setCollider(false);

            m_kLawyerPanel.SetActive(true);
            m_kLawHelper.initializeLawyerPanel();

            // The panel opens with type 1 and status 1. onBtnLawyerClick(1) then calls
            // onTglLawyerContractClick(1), which builds the list for that pair.
            m_nLawyerContractType = 1;
            m_nLawyerContractStatus = 1;
            onBtnLawyerClick(m_nLawyerContractType);

            m_kGameManager.Hud.setOverviewVisibility(false);
        }
    }

    public override void onBack() {
        // A lawyer or notary panel closes only when its back flag is clear. If a panel is open but
        // its flag is set, the chain falls through to the map branch below.
        if (m_kLawyerPanel.activeSelf && !bBlockLawyerBack) {
            m_nLawyerContractType = 0;
            m_nLawyerContractStatus = 0;

            foreach (UnityEngine.UI.Toggle kToggle in m_kTglLawyer) {
                kToggle.isOn = false;
            }

            // Called after every toggle is cleared and before the first toggle is switched back
            // on.
            m_kLawHelper.cbxLawyerBack();

            m_kTglLawyer[0].isOn = true;

            m_kLawyerPanel.SetActive(false);
            m_kLawyerSubpanel1.SetActive(false);
            m_kLawyerSubpanel2.SetActive(false);
            m_kLawyerSubpanel3.SetActive(false);

            m_kGameManager.Hud.setOverviewVisibility(true);

            setCollider(true);
            // Must come after the panel is deactivated, because unHovered3dObject returns early
            // while a panel is active. Index 2 closes the lawyer doors.
            unHovered3dObject(2);
        }
        else if (m_kNotaryPanel.activeSelf && !bBlockNotarBack) {
            foreach (UnityEngine.UI.Toggle kToggle in m_kTglNotary) {
                kToggle.isOn = false;
            }

            m_kTglNotary[0].isOn = true;

            // The helper's notary back step runs only when the tab-2 sub-subpanel was visible.
            if (m_kNotarySubSubpanel2.activeSelf) {
                m_kLawHelper.cbxNotaryBack();
            }

            m_kNotaryPanel.SetActive(false);
            m_kNotarySubpanel1.SetActive(false);
            m_kNotarySubpanel2.SetActive(false);
            m_kNotarySubSubpanel1.SetActive(false);
            m_kNotarySubSubpanel2.SetActive(false);

            m_kGameManager.Hud.setOverviewVisibility(true);

            setCollider(true);
            unHovered3dObject(0);
        }
        else if (!bBlockEscape) {
            m_kGameManager.Map.visible(true, false);
        }
    }

    /// <summary>
    /// Hides every notary subpanel, then shows the set chosen by nID. 0 shows subpanel 1 and resets
    /// the license button. 1 and 2 show subpanel 2 with sub-subpanel 1 or 2. Any other ID shows
    /// nothing but is still passed to the helper.
    /// </summary>
    public void onBtnNotaryClick(int nID) {
        m_bShowOwnLicenses = false;

        m_kNotarySubpanel1.SetActive(false);
        m_kNotarySubpanel2.SetActive(false);
        m_kNotarySubSubpanel1.SetActive(false);
        m_kNotarySubSubpanel2.SetActive(false);

        switch (nID) {
            case 0:
                m_kNotarySubpanel1.SetActive(true);
                m_kBtnLicenseBuy.interactable = true;
                m_kLbLicenseBtn.text = Texts.Law("Purchased licenses");
                m_bShowOwnLicenses = false;
                break;
            case 1:
                m_kNotarySubpanel2.SetActive(true);
                m_kNotarySubSubpanel1.SetActive(true);
                m_bSoldEngine = false;
                break;
            case 2:
                m_kNotarySubpanel2.SetActive(true);
                m_kNotarySubSubpanel2.SetActive(true);
                m_bSoldEngine = true;
                break;
            default:
                break;
        }

        m_kLawHelper.initializeNotarySubpanel(nID, false);
    }

    /// <summary>
    /// Only the type changes. The current status is reused, so the list is rebuilt for the new type
    /// with the same status.
    /// </summary>
    public void onBtnLawyerClick(int nID) {
        m_nLawyerContractType = nID;
        onTglLawyerContractClick(m_nLawyerContractStatus);
    }

    /// <summary>
    /// A subpanel appears only for status 1, or for status 2 with type 1, where the argument picks
    /// subpanel 3 over 2. For example, status 2 with type 2 leaves all three hidden.
    /// </summary>
    public void setLawyerSubpanel(bool bSetNumberThree = false) {
        m_kLawyerSubpanel1.SetActive(false);
        m_kLawyerSubpanel2.SetActive(false);
        m_kLawyerSubpanel3.SetActive(false);

        if (m_nLawyerContractStatus == 1) {
            m_kLawyerSubpanel1.SetActive(true);
        } else if (m_nLawyerContractStatus == 2 && m_nLawyerContractType == 1) {
            if (bSetNumberThree) {
                m_kLawyerSubpanel3.SetActive(true);
            } else {
                m_kLawyerSubpanel2.SetActive(true);
            }
        }
    }

    public void onScrollLawyerClick(string sArgs) {
        // Contracts are matched by name and the first match wins. An unmatched name does nothing.
        switch (m_nLawyerContractStatus) {
            case 1:
            case 2: {
                    foreach (Contract kContract in GameData.Instance.Contracts) {
                        if (kContract.sContractName == sArgs) {
                            m_kLawHelper.initializeContractDetails(kContract);
                            return;
                        }
                    }

                    break;
                }
            case 3: {
                    // Types 1 and 3 search each game's Publisher and type 2 searches each box's
                    // kDistributor. Null contracts are skipped.
                    if (m_nLawyerContractType == 1 || m_nLawyerContractType == 3) {
                        foreach (Game kGame in GameData.Instance.Games) {
                            if (kGame.Publisher != null && kGame.Publisher.sContractName == sArgs) {
                                m_kLawHelper.initializeContractDetails(kGame.Publisher);
                                return;
                            }
                        }
                    } else if (m_nLawyerContractType == 2) {
                        foreach (Box kBox in GameData.Instance.Boxes) {
                            if (kBox.kDistributor != null && kBox.kDistributor.sContractName == sArgs) {
                                m_kLawHelper.initializeContractDetails(kBox.kDistributor);
                                return;
                            }
                        }
                    }

                    break;
                }
            default:
                break;
        }
    }

    public void onTglLawyerContractClick(int nID) {
        m_kLawyerSubpanel1.SetActive(false);
        m_kLawyerSubpanel2.SetActive(false);
        m_kLawyerSubpanel3.SetActive(false);

        // Subpanels stay hidden after this. The status is stored before the list is built because
        // the list reads the stored type and status.
        m_kLawHelper.initializeLabels();
        m_kLawHelper.initializeLawyerFilter();

        m_nLawyerContractStatus = nID;

        m_kLawHelper.initializeLawyerScrollList(m_nLawyerContractType, m_nLawyerContractStatus, true);
    }

    public void onBtnLawyerSign() {
        m_kLawHelper.signContract();
    }

    public void onBtnLawyerRenegotiate() {
        // Ignored while bBlockRenegotiate is set.
        if (!bBlockRenegotiate) {
            m_kLawHelper.renegotiateContract();
        }
    }

    public void onBtnLawyerPublishGame() {
        m_kLawHelper.publishGame();
    }

    public void onBtnLawyerPublishJobMilestone() {
        m_kLawHelper.publishJobMilestone();
    }

    public void onBtnLawyerPublishJobGame() {
        m_kLawHelper.publishJobGame();
    }

    public void onScrollNotaryLicense(string sArgs) {
        // sArgs is parsed on every comparison. A non-numeric string throws FormatException at the
        // first license, while an empty list never parses it.
        foreach (License kLicense in GameData.Instance.Licenses) {
            if (kLicense.nID == int.Parse(sArgs)) {
                m_kLawHelper.initializeLicenseDetails(kLicense);
                return;
            }
        }
    }

    public void onScrollNotaryEngine(string sArgs) {
        // Engines are matched by Name in PublicEngines for both modes. Only the helper method
        // called differs.
        foreach (Engine kEngine in GameData.Instance.PublicEngines) {
            if (kEngine.Name == sArgs) {
                if (m_bSoldEngine) {
                    m_kLawHelper.selectSoldEngine(kEngine);
                }
                else {
                    m_kLawHelper.selectPublicEngine(kEngine);
                }

                return;
            }
        }
    }

    public void onBtnNotaryEngineBuy() {
        m_kLawHelper.buyEngine();
    }

    public void onBtnNotaryEngineSell(bool bStop) {
        m_kLawHelper.sellEngine(bStop);
    }

    public void onBtnNotaryLicenseBuy() {
        m_kLawHelper.buyLicense();
    }

    public void onBtnNotaryLicenceShow() {
        // Each press flips the view and refills tab 0. For example, the first press goes from
        // false to true, so own licenses are listed, the label reads "Offered licenses" and buying
        // is disabled. The next press restores both.
        m_bShowOwnLicenses = !m_bShowOwnLicenses;

        m_kLawHelper.initializeNotarySubpanel(0, m_bShowOwnLicenses);

        m_kLbLicenseBtn.text = Texts.Law("Purchased licenses");
        m_kBtnLicenseBuy.interactable = true;

        if (m_bShowOwnLicenses) {
            m_kLbLicenseBtn.text = Texts.Law("Offered licenses");
            m_kBtnLicenseBuy.interactable = false;
        }
    }
}
