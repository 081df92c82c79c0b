using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The notary's engines, a row each with its name and price; a click hands the name on.
/// </summary>
public class LawEngineScrollList : CreateScrollList
{
    public LawEngineScrollList(List<Engine> akEngines, Transform kParent, Action<string> kOnClick) : base(Defines.Prefabs.LawEngineListButton, kParent)
    {
        foreach (Engine kEngine in akEngines)
        {
            string sName = kEngine.Name;
            ListButton kRow = addRow<ListButton>(sName);
            kRow.m_kNameLabel.text = sName + " - " + Tools.getMoneyNumber(kEngine.Price + ".00", 2, false);
            kRow.m_kButton.onClick.AddListener(() => kOnClick(sName));
        }
    }

    public void setActive(string sName)
    {
        highlight(sName);
    }
}
