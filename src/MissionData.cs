using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The missions (1-5 the tutorial, 6 on the campaign): their texts, the adviser's texts, and their
/// start as a game.
/// </summary>
public class MissionData
{
    /// <summary>The adviser's text each tutorial mission starts at (mission 1 shows the text after it).</summary>
    private static readonly Dictionary<int, int> s_anFirstText = new Dictionary<int, int> { { 1, 35 }, { 2, 63 }, { 3, 72 }, { 4, 114 }, { 5, 98 } };

    private Parser m_kHeaders = new Parser((TextAsset)Resources.Load(Defines.Mission.LocalizationPathHeader, typeof(TextAsset)), Defines.Mission.LocalizationColumns);
    private Parser m_kDescriptions = new Parser((TextAsset)Resources.Load(Defines.Mission.LocalizationPathDesc, typeof(TextAsset)), Defines.Mission.LocalizationColumns);
    private Parser m_kAdviser = new Parser((TextAsset)Resources.Load(Defines.Mission.LocalizationPathTutorial, typeof(TextAsset)), Defines.Mission.LocalizationColumns);

    /// <summary>The mission's "header:title", then its description.</summary>
    public List<string> GetMissionData(string sID)
    {
        return new List<string>
        {
            m_kHeaders.text(sID, GameData.Instance.Language + 1),
            m_kDescriptions.text(sID, GameData.Instance.Language + 1)
        };
    }

    public string GetAdviserText(int nID)
    {
        return m_kAdviser.text(nID.ToString(), GameData.Instance.Language + 1) ?? string.Empty;
    }

    /// <summary>
    /// The mission starts as a new game in 1990, easy for the tutorial and hard for the campaign,
    /// on the town map, where the adviser takes over.
    /// </summary>
    public void StartMission(string sID)
    {
        int nMission = int.Parse(sID);
        GameData.Instance.MISSION = true;
        GameData.Instance.MISSION_FAILED = false;
        GameData.Instance.MISSION_NUMBER = nMission;
        GameData.Instance.MISSION_TEXT = s_anFirstText.ContainsKey(nMission) ? s_anFirstText[nMission] : 0;
        GameData.Instance.MISSION_DATA = this;
        GameData.Instance.WaitForMissionEnd = false;

        GameData.Instance.CompanyName = m_kHeaders.text(sID, GameData.Instance.Language + 1).Split(':')[1];
        GameData.Instance.StartDate = MainMenuButtonFunctions.FirstStartYear;
        GameData.Instance.Difficulty = nMission <= 5 ? Difficulty.Easy : Difficulty.Hard;
        GameData.Instance.MonthInMinus = 0;
        GameData.Instance.GameStarted = true;
        GameData.Instance.EndlessGame = false;
        Timeline.Instance = new Timeline(new DateTime(MainMenuButtonFunctions.FirstStartYear, 1, 1));
        GameData.Instance.CorporateAccount = (decimal)(nMission <= 5 ? Defines.GameSettings.EasyStartMoney : Defines.GameSettings.HardStartMoney);

        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");
        kGameManager.initGame();
        kGameManager.hideMenu();
        kGameManager.Map.visible(true, true);
        kGameManager.StartCoroutine(Tools.findGameObject<MainMenuButtonFunctions>("MainMenuScripts").openOffice());
    }
}
