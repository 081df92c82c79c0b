using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lawyer's contracts, a row each under its name; beside the name the column the list is
/// sorted by (nSortColumn: 0 name, 1 system, 2 genre, 3 deadline). A click hands the name on.
/// </summary>
public class LawScrollList : CreateScrollList
{
    public LawScrollList(List<Contract> akContracts, Transform kParent, Action<string> kOnClick, int nSortColumn) : base(Defines.Prefabs.EmployeeListButton, kParent)
    {
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");
        foreach (Contract kContract in akContracts)
        {
            ListButton kRow = addRow<ListButton>(kContract.sContractName);
            switch (nSortColumn)
            {
                case 1:
                    kRow.m_kNameLabel.text += " - " + (kContract.nSystem == -1 ? Texts.Misc("82") : kGameManager.getSystemName(kContract.ePlatform, kContract.nSystem));
                    break;
                case 2:
                    kRow.m_kNameLabel.text += " - " + ((int)kContract.eGenre > 0 ? Texts.Genre(((int)kContract.eGenre).ToString()) : Texts.Misc("82"));
                    break;
                case 3:
                    kRow.m_kNameLabel.text += " - " + kContract.nDeadlineDay.ToString("00") + "." + kContract.nDeadlineMonth.ToString("00") + "." + kContract.nDeadlineYear;
                    break;
            }
            string sName = kContract.sContractName;
            kRow.m_kButton.onClick.AddListener(() => kOnClick(sName));
        }
    }

    public void setActive(string sName)
    {
        highlight(sName);
    }
}
