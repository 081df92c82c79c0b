using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of names (technologies, an engine's features); a click hands the name on. With
/// bAllOwned every row shows as owned; otherwise, for the features of sTechnology, a row shows
/// as owned once that feature of the technology is researched.
/// </summary>
public class TechScrollList : CreateScrollList
{
    private Sprite m_kOwnedRow = Resources.Load(Defines.DeveloperOffice.ArchivedScrollListBackground, typeof(Sprite)) as Sprite;

    public TechScrollList(List<string> asNames, Transform kParent, Action<string> kOnClick, bool bAllOwned, string sTechnology) : base(Defines.Prefabs.FeaturesListButton, kParent)
    {
        NewTechnologyData kTechnology = Tools.findGameObject<GameManager>("GameManager").Technology;
        NewTechnology kBase = sTechnology != string.Empty ? kTechnology.getTechnologyDataByName(sTechnology) : null;
        foreach (string sName in asNames)
        {
            ListButton kRow = addRow<ListButton>(sName);
            NewTechnology kFeature = kBase != null ? kTechnology.getTechnologyDataByName(sName) : null;
            if (bAllOwned || (kFeature != null && GameData.Instance.Researched.Exists(t => t.ID == kBase.ID + "+" + kFeature.ID && t.Own)))
                kRow.m_kImage.sprite = m_kOwnedRow;
            kRow.m_kButton.onClick.AddListener(() => kOnClick(sName));
        }
    }

    /// <summary>
    /// The released products: own boxes, own games, then rival games, named by the key "0-i",
    /// "1-i" or "2-i" (the kind, then the index in its list), which a click hands on.
    /// </summary>
    public TechScrollList(List<Box> akBoxes, List<Game> akGames, List<EnemyProduct> akRivals, Transform kParent, Action<string> kOnClick) : base(Defines.Prefabs.GameListButton, kParent)
    {
        for (int i = 0; i < akBoxes.Count; i++)
            addProduct("0-" + i, akBoxes[i].sBoxName, kOnClick);
        for (int i = 0; i < akGames.Count; i++)
            addProduct("1-" + i, akGames[i].Name, kOnClick);
        for (int i = 0; i < akRivals.Count; i++)
            addProduct("2-" + i, akRivals[i].Name + " (" + akRivals[i].CompanyName + ")", kOnClick);
    }

    private void addProduct(string sKey, string sName, Action<string> kOnClick)
    {
        ListButton kRow = addRow<ListButton>(sKey);
        kRow.m_kNameLabel.text = sName;
        kRow.m_kButton.onClick.AddListener(() => kOnClick(sKey));
    }

    public void setActive2(string sKey)
    {
        highlight(sKey);
    }

    public void setActive(string sName)
    {
        highlight(sName);
    }
}
