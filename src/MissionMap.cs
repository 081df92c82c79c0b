/*
 * Runs a scripted, text-by-text adviser mission on the map for missions 1 to 5. Awake finds the
 * mission canvas widgets and the adviser, blocks the eleven Map locations, resumes at the saved
 * text ID and shows that text. onNext and onBack move m_nTextID by one and call makeChange, which
 * at fixed text IDs per mission lights an arrow, unblocks a location and saves progress;
 * GiveAdvice then starts the talking animation and voice. The StopGivingAdvice coroutines share
 * m_nAnimStops to decide when the adviser goes back to idle. Awake must have completed its lookups
 * before onNext, onBack or makeChange run, because those methods use the widgets it finds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MissionMap : MonoBehaviour
{
    /// <summary>
    /// Arrows set in the Unity inspector. The array names do not follow the mission number: each
    /// arrow is lit together with one location, as Stage1[0] university, Stage1[1] office,
    /// Stage2[0] bank, Stage3[0] lawyer, Stage3[1] production, Stage4[0] advert, Stage5[0] mall and
    /// Stage5[1] home. Stages 1, 3 and 5 need at least two entries, and stages 2 and 4 at least
    /// one.
    /// </summary>
    public GameObject[] m_kArrowsStage1;
    public GameObject[] m_kArrowsStage2;
    public GameObject[] m_kArrowsStage3;
    public GameObject[] m_kArrowsStage4;
    public GameObject[] m_kArrowsStage5;

    private Text m_kMissionAdvice;
    private Button m_kMissionNext;
    private Button m_kMissionBack;
    private Text m_kMissionNextText;
    private Text m_kMissionBackText;
    private GameObject m_kAdviser;
    private Map m_kMapScript;
    private Animation m_kAdviserAnim;
    private GameManager m_kGameManager;

    /// <summary>
    /// Current adviser text. It is the key for MISSION_DATA.GetAdviserText and, through ToString,
    /// the name of the voice clip passed to playVoice.
    /// </summary>
    private int m_nTextID;
    /// <summary>
    /// Read only in mission 1. Each flag lets its stop point (text 36 or 43) fire only once per
    /// scene load, even if the player steps back across it.
    /// </summary>
    private bool m_bCompletedStage1;
    private bool m_bCompletedStage2;


    /// <summary>
    /// Number of StopGivingAdvice coroutines still waiting; it returns to 0 only when the adviser
    /// is switched to idle.
    /// </summary>
    private int m_nAnimStops;
    private float m_fSecondsToStop;

    public void Awake()
    {
        // The map script only acts in mission mode with mission numbers below 6; otherwise no
        // widgets are looked up.
        if (!GameData.Instance.MISSION)
        {
            return;
        }
        if (GameData.Instance.MISSION_NUMBER >= 6)
        {
            return;
        }

        // If any canvas child is missing, Awake returns here, leaving the map unblocked and the
        // remaining references unset.
        try
        {
            m_kMissionAdvice = Tools.findChild("Mission Canvas", "Advice").GetComponent<Text>();
            m_kMissionNext = Tools.findChild("Mission Canvas", "Btn_Next").GetComponent<Button>();
            m_kMissionBack = Tools.findChild("Mission Canvas", "Btn_Back").GetComponent<Button>();
            // The buttons are switched on only for the lookup, because GetComponentInChildren by
            // default skips inactive objects, and off again right after.
            m_kMissionNext.gameObject.SetActive(true);
            m_kMissionBack.gameObject.SetActive(true);
            m_kMissionNextText = m_kMissionNext.GetComponentInChildren<Text>();
            m_kMissionBackText = m_kMissionBack.GetComponentInChildren<Text>();
            m_kMissionNext.gameObject.SetActive(false);
            m_kMissionBack.gameObject.SetActive(false);
            m_kAdviser = Tools.findGameObjectChild(Tools.findChild("Mission Canvas", "Adviser").gameObject, "Berater_Ingame");
        }
        catch
        {
            return;
        }


        m_kMapScript = GameObject.Find("Map").GetComponent<Map>();
        m_kAdviserAnim = m_kAdviser.GetComponent<Animation>();
        m_kGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        m_nAnimStops = 0;
        m_fSecondsToStop = 0.0f;

        if (GameData.Instance.MISSION)
        {
            if (GameData.Instance.MISSION_NUMBER >= 6)
            {
                return;
            }
            // Every location starts blocked; makeChange unblocks only the target of the current
            // stop point.
            m_kMapScript.bBlockAdvert = true;
            m_kMapScript.bBlockBank = true;
            m_kMapScript.bBlockHome = true;
            m_kMapScript.bBlockLawyer = true;
            m_kMapScript.bBlockMall = true;
            m_kMapScript.bBlockOffice = true;
            m_kMapScript.bBlockOffice2 = true;
            m_kMapScript.bBlockProduction = true;
            m_kMapScript.bBlockRecovery = true;
            m_kMapScript.bBlockUniversity = true;
            m_kMapScript.bBlockTradefair = true;

            m_bCompletedStage1 = false;
            m_bCompletedStage2 = false;

            m_kMissionBackText.text = Texts.Menu("Back");
            m_kMissionNextText.text = Texts.Menu("Next");

            // Every case hides both buttons and shows the text for m_nTextID before makeChange
            // runs. If makeChange then changes the ID (mission 1 raises anything below 36 to 36),
            // the shown text stays the starting one and the next step counts from the new ID.
            switch (GameData.Instance.MISSION_NUMBER)
            {
                case 1:
                    
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kMissionNext.gameObject.SetActive(false);
                    // Mission 1 resumes one past the saved stop and plays its voice. For example,
                    // a saved 36 starts at 37. The other missions reopen the saved text itself,
                    // without sound.
                    m_nTextID = GameData.Instance.MISSION_TEXT + 1;
                    GiveAdvice(m_nTextID,false);
                    m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
                    makeChange();
                    break;
                case 2:
                    
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kMissionNext.gameObject.SetActive(false);
                    m_nTextID = GameData.Instance.MISSION_TEXT;
                    GiveAdvice(m_nTextID,true);
                    m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
                    makeChange();
                    break;
                case 3:
                    
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kMissionNext.gameObject.SetActive(false);
                    m_nTextID = GameData.Instance.MISSION_TEXT;
                    GiveAdvice(m_nTextID, true);
                    m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
                    makeChange();

                    break;
                case 4:
                    
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kMissionNext.gameObject.SetActive(false);
                    m_nTextID = GameData.Instance.MISSION_TEXT;
                    GiveAdvice(m_nTextID, true);
                    m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
                    makeChange();

                    break;
                case 5:

                    m_kMissionBack.gameObject.SetActive(false);
                    m_kMissionNext.gameObject.SetActive(false);
                    m_nTextID = GameData.Instance.MISSION_TEXT;
                    GiveAdvice(m_nTextID, true);
                    m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
                    makeChange();

                    break;
                default:
                    break;
            }
        }

    }

    /// <summary>
    /// When the text m_nTextID is a stop point, hides next/back, lights an arrow, unblocks the
    /// target location and saves the text as MISSION_TEXT, so a reload resumes there. Awake,
    /// onNext and onBack show the text.
    /// </summary>
    private void makeChange()
    {
        // The labels are reset on every step.
        m_kMissionBackText.text = Texts.Menu("Back");
        m_kMissionNextText.text = Texts.Menu("Next");

        switch (GameData.Instance.MISSION_NUMBER)
        {
            case 1:
                // Mission 1 trace: an ID of 30 becomes 36; at 36 the back button is hidden, the
                // stage 1 arrows are cleared and arrow 0 is lit, the university opens and stage 1
                // is marked done. At 37 and above the back button is shown instead.
                if (!m_bCompletedStage1)
                {
                    if (m_nTextID == 36)
                    {
                        m_kMissionBack.gameObject.SetActive(false);
                    }
                    else if (m_nTextID < 36)
                    {
                        m_nTextID = 36;
                    }
                    else if (m_nTextID > 36)
                    {
                        m_kMissionBack.gameObject.SetActive(true);
                    }

                    foreach (GameObject o in m_kArrowsStage1)
                    {
                        o.SetActive(false);
                    }

                    switch (m_nTextID)
                    {
                        case 36:
                            m_kArrowsStage1[0].SetActive(true);
                            m_kMapScript.bBlockUniversity = false;
                            m_kMissionNext.gameObject.SetActive(false);
                            GameData.Instance.MISSION_TEXT = m_nTextID;
                            m_bCompletedStage1 = true;
                            break;
                        default:
                            break;
                    }
                }

                // This check runs even when the stage 1 block ran in the same call. For example, a
                // resume at 43 first shows the back button and clears the arrows, then hides the
                // button again, lights arrow 1 and opens the office.
                if ((!m_bCompletedStage2) && (m_nTextID == 43))
                {
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kArrowsStage1[1].SetActive(true);
                    GameData.Instance.MISSION_TEXT = m_nTextID;
                    m_kMapScript.bBlockOffice = false;
                    m_bCompletedStage2 = true;
                }
                break;


            case 2:
                // Mission 2 has one stop: text 63 opens the bank.
                if (m_nTextID == 63)
                {
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kArrowsStage2[0].SetActive(true);
                    GameData.Instance.MISSION_TEXT = m_nTextID;
                    m_kMapScript.bBlockBank = false;
                }
                break;
            case 3:
                // Mission 3: text 72 opens the lawyer; text 85 closes the lawyer again and opens
                // production instead.
                if (m_nTextID == 72)
                {
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kArrowsStage3[0].SetActive(true);
                    GameData.Instance.MISSION_TEXT = m_nTextID;
                    m_kMapScript.bBlockLawyer = false;
                }
                else if (m_nTextID == 85)
                {
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kArrowsStage3[1].SetActive(true);
                    GameData.Instance.MISSION_TEXT = m_nTextID;
                    m_kMapScript.bBlockLawyer = true;
                    m_kMapScript.bBlockProduction = false;
                }
                break;
            case 4:
                // Mission 4 reuses the lawyer arrow from Stage3 at text 114, and at text 79 swaps
                // the lawyer for the advert location.
                if (m_nTextID == 114)
                {
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kArrowsStage3[0].SetActive(true);
                    GameData.Instance.MISSION_TEXT = m_nTextID;
                    m_kMapScript.bBlockLawyer = false;
                }
                else if (m_nTextID == 79)
                {
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kArrowsStage4[0].SetActive(true);
                    GameData.Instance.MISSION_TEXT = m_nTextID;
                    m_kMapScript.bBlockLawyer = true;
                    m_kMapScript.bBlockAdvert = false;
                }
                break;
            case 5:
                // Mission 5 chain: 98 mall, 102 home, 104 mall or home depending on the couch, 105
                // bank, 131 office. Each stop re-blocks the location that the previous stop
                // opened.
                if (m_nTextID == 98)
                {
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kArrowsStage5[0].SetActive(true);
                    GameData.Instance.MISSION_TEXT = m_nTextID;
                    m_kMapScript.bBlockMall = false;
                }
                else if (m_nTextID == 102)
                {
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kArrowsStage5[1].SetActive(true);
                    GameData.Instance.MISSION_TEXT = m_nTextID;
                    m_kMapScript.bBlockMall = true;
                    m_kMapScript.bBlockHome = false;

                }
                else if ((m_nTextID == 104) && (!((GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Couch && o.nID == 1)).bBought)))
                {
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kArrowsStage5[0].SetActive(true);
                    GameData.Instance.MISSION_TEXT = m_nTextID;
                    m_kMapScript.bBlockMall = false;
                    m_kMapScript.bBlockHome = true;

                }
                else if ((m_nTextID == 104) && ((GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Couch && o.nID == 1)).bBought))
                {
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kArrowsStage5[1].SetActive(true);
                    GameData.Instance.MISSION_TEXT = m_nTextID;
                    m_kMapScript.bBlockMall = true;
                    m_kMapScript.bBlockHome = false;

                }
                else if (m_nTextID == 105)
                {
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kArrowsStage2[0].SetActive(true);
                    GameData.Instance.MISSION_TEXT = m_nTextID;
                    m_kMapScript.bBlockHome = true;
                    m_kMapScript.bBlockBank = false;

                }
                else if (m_nTextID == 131)
                {
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kArrowsStage1[1].SetActive(true);
                    GameData.Instance.MISSION_TEXT = m_nTextID;
                    m_kMapScript.bBlockBank = true;
                    m_kMapScript.bBlockOffice = false;
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Hides the arrows of all five stages, whichever mission is active.
    /// </summary>
    public void disableArrows()
    {
        foreach (GameObject o in m_kArrowsStage1)
        {
            o.SetActive(false);
        }
        foreach (GameObject o in m_kArrowsStage2)
        {
            o.SetActive(false);
        }
        foreach (GameObject o in m_kArrowsStage3)
        {
            o.SetActive(false);
        }
        foreach (GameObject o in m_kArrowsStage4)
        {
            o.SetActive(false);
        }
        foreach (GameObject o in m_kArrowsStage5)
        {
            o.SetActive(false);
        }
    }

    
    /// <summary>
    /// Starts the looping speak animation, then schedules its stop. When bWithoutSound is true no
    /// voice plays and the wait is 0, so the adviser goes idle almost at once. Otherwise the wait
    /// is the value returned by playVoice for the clip named by nID.
    /// </summary>
    private void GiveAdvice(int nID,bool bWithoutSound=false)
    {
        m_kAdviserAnim.Play("Advisor_speak");
        m_kAdviserAnim.wrapMode = WrapMode.Loop;

        float fTimeInSeconds;

        if (bWithoutSound)
        {
            fTimeInSeconds = 0.0f;
        }
        else
        {
            fTimeInSeconds = m_kGameManager.Sound.playVoice(nID.ToString());
        }

        StartCoroutine(StopGivingAdvice(fTimeInSeconds));
    }

    /// <summary>
    /// m_nAnimStops counts every pending stop, silent ones too; only the last of them, seeing a
    /// count of 1, switches to idle, so a shorter clip cannot cut a longer one short.
    /// </summary>
    IEnumerator StopGivingAdvice(float fTimeInSeconds)
    {
        if (fTimeInSeconds > m_fSecondsToStop)
        {
            m_fSecondsToStop = fTimeInSeconds;
        }
        ++m_nAnimStops;

        // Idle starts slightly before the clip ends. For example, a 4 s clip switches after 3.8 s.
        yield return new WaitForSeconds(fTimeInSeconds * 0.95f);
        // Example: two advices started in quick succession give a count of 2. The first stop to
        // finish only lowers the count to 1; the second sees 1, cross-fades to idle and resets the
        // count to 0.
        if (m_nAnimStops == 1)
        {
            // Any exception from CrossFade is swallowed; the counter is then left at 1.
            try
            {
                m_kAdviserAnim.CrossFade("Advisor_idle");
                m_kAdviserAnim.wrapMode = WrapMode.Loop;
                m_nAnimStops = 0;
            }
            catch
            {
            }
        }
        else
        {
            --m_nAnimStops;
        }
    }

    /// <summary>
    /// Steps one text forward; makeChange decides what the new text unlocks, then the adviser
    /// speaks and shows it.
    /// </summary>
    public void onNext()
    {
        // There is no upper bound here; the only limits on the ID are the stop points in
        // makeChange, which hide the next button.
        m_nTextID++;
        makeChange();
        // The default argument plays the voice for the new text.
        GiveAdvice(m_nTextID);
        m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
    }

    public void onBack()
    {
        // In mission 1 before stage 1 is done, a step below 36 is raised straight back to 36 by
        // makeChange. For example, 37 goes to 36.
        m_nTextID--;
        makeChange();
        GiveAdvice(m_nTextID);
        m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
    }
}
