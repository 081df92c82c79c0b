using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The notary's licences, a row each with its name and price; the row is keyed by the licence's
/// ID, which a click hands on.
/// </summary>
public class LawLicenseScrollList : CreateScrollList
{
    public LawLicenseScrollList(List<License> akLicenses, Transform kParent, Action<string> kOnClick) : base(Defines.Prefabs.LawLicenseListButton, kParent)
    {
        foreach (License kLicense in akLicenses)
        {
            string sID = kLicense.nID.ToString();
            ListButton kRow = addRow<ListButton>(sID);
            kRow.m_kNameLabel.text = kLicense.sName + " - " + Tools.getMoneyNumber(kLicense.fActualPrice.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), 2, false);
            kRow.m_kButton.onClick.AddListener(() => kOnClick(sID));
        }
    }

    public void setActive(string sID)
    {
        highlight(sID);
    }
}
