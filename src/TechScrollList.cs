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

    public void setActive(string sName)
    {
        highlight(sName);
    }
}
