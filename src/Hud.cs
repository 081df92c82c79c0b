using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game head-up display: the date, money and reputation overview, the notes of the month,
/// the hover label of a place, and the note in the middle of the screen that pauses the game until
/// a key is pressed.
/// </summary>
public class Hud : MonoBehaviour
{
    public GameObject m_kOverview;
    public Text m_kDate;
    public Text m_kMoney;
    public Text m_kReputation;
    public Text[] m_akNotes;
    public Text m_kHoverText;

    public GameObject m_kMiddleNote;
    public Text m_kMiddleNoteTitle;
    public Text m_kMiddleNoteText;
    public Text m_kMiddleNoteScore;
    public Image m_kMiddleNoteImage1;
    public Image m_kMiddleNoteImage2;

    public bool bBlockOptions = false;
    public bool bBlockSpeed = false;
    public bool bMobileMapButton = true;

    private readonly List<(string sText, DateTime kDate)> m_akNoteList = new List<(string, DateTime)>();
    private Parser m_kPlaceNames;
    private GameManager m_kGameManager;
    private MiddleNodeType m_eMiddleNoteType;

    void Awake()
    {
        m_kMiddleNote.SetActive(false);
        m_kGameManager = Tools.findGameObject<GameManager>("GameManager");
        m_kPlaceNames = new Parser((TextAsset)Resources.Load(Defines.Map.LocalizationPath, typeof(TextAsset)), 6);
    }

    void Update()
    {
        if (Timeline.Instance != null)
        {
            m_kDate.text = Timeline.Instance.Time.ToString("dd.MM.yyyy");
            m_kMoney.text = Tools.getMoneyNumber(GameData.Instance.CorporateAccount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), 2, false);
            m_kReputation.text = (GameData.Instance.Reputation * 100f).ToString("0") + " %";
        }

        // The middle note goes once the game runs again; a lost game ends in the menu, with no way back.
        if (m_kMiddleNote.activeSelf && m_kGameManager != null && m_kGameManager.GameState == GameState.Running)
        {
            m_kMiddleNote.SetActive(false);
            m_kMiddleNoteTitle.text = string.Empty;
            m_kMiddleNoteText.text = string.Empty;
            m_kMiddleNoteScore.text = string.Empty;
            if (m_eMiddleNoteType == MiddleNodeType.GameLose)
                m_kGameManager.showMenu(false);
        }
    }

    /// <summary>A note on top of the month's notes; the message log keeps it.</summary>
    public void showNote(string sText)
    {
        m_akNoteList.Insert(0, (sText, Timeline.Instance != null ? Timeline.Instance.Time : DateTime.MinValue));
        if (m_akNoteList.Count > m_akNotes.Length)
            m_akNoteList.RemoveAt(m_akNoteList.Count - 1);
        GameData.Instance.MessageLog.Add((Timeline.Instance != null ? Timeline.Instance.Time.ToString("dd.MM.yyyy") + ": " : string.Empty) + sText);
        showNotes();
    }

    /// <summary>A new month: the notes of the months before the last one go.</summary>
    public void updateNotePanel()
    {
        DateTime kLastMonth = Timeline.Instance.Time.AddMonths(-1);
        m_akNoteList.RemoveAll(n => n.kDate < new DateTime(kLastMonth.Year, kLastMonth.Month, 1));
        showNotes();
    }

    private void showNotes()
    {
        for (int i = 0; i < m_akNotes.Length; i++)
            m_akNotes[i].text = i < m_akNoteList.Count ? m_akNoteList[i].sText : string.Empty;
    }

    /// <summary>
    /// The note in the middle of the screen, after fWait seconds: a title, a text, up to two
    /// pictures and a score (0 for none). The game pauses until a key is pressed, unless bStayRunning.
    /// A note waits until the one before it is closed and the game runs again.
    /// </summary>
    public IEnumerator showMiddleNote(MiddleNodeType eType, string sTitle, string sText, string sImage1, string sImage2, int nScore = 0, float fWait = 0f, bool bStayRunning = false)
    {
        if (fWait > 0f)
            yield return new WaitForSeconds(fWait);
        while (m_kMiddleNote.activeSelf || m_kGameManager.GameState != GameState.Running)
        {
            yield return null;
            if (this == null)
                yield break;
        }

        m_eMiddleNoteType = eType;
        m_kMiddleNoteTitle.text = sTitle;
        m_kMiddleNoteText.text = sText;
        m_kMiddleNoteScore.text = nScore > 0 ? nScore.ToString() : string.Empty;
        m_kMiddleNoteImage1.sprite = sImage1 != string.Empty ? Tools.loadRessource<Sprite>(sImage1) : null;
        m_kMiddleNoteImage2.sprite = sImage2 != string.Empty ? Tools.loadRessource<Sprite>(sImage2) : null;
        m_kMiddleNote.SetActive(true);

        if (!bStayRunning)
            m_kGameManager.state(GameState.Pause, PauseState.Message);
    }

    public void startCoRoutineShowMiddleNote(MiddleNodeType eType, string sTitle, string sText, string sImage1, string sImage2, int nScore, float fWait, bool bStayRunning)
    {
        StartCoroutine(showMiddleNote(eType, sTitle, sText, sImage1, sImage2, nScore, fWait, bStayRunning));
    }

    /// <summary>Reputation moves by fPoints percent points, within 0 to 100 %.</summary>
    public void changeReputationRelative(float fPoints)
    {
        GameData.Instance.Reputation = Mathf.Clamp01(GameData.Instance.Reputation + fPoints / 100f);
    }

    /// <summary>The name of the place under the mouse, from the map's table.</summary>
    public void onHover(int nID)
    {
        m_kHoverText.text = m_kPlaceNames.text(nID.ToString(), GameData.Instance.Language + 1) ?? string.Empty;
    }

    public void outHover()
    {
        m_kHoverText.text = string.Empty;
    }

    public void setOverviewVisibility(bool bVisible)
    {
        m_kOverview.SetActive(bVisible);
    }
}
