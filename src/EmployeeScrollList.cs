using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row for each employee (name and rank); a click hands the row's index to the callback.
/// nHighlight is the row shown chosen at first (-1: none).
/// </summary>
public class EmployeeScrollList : CreateScrollList
{
    public List<Employee> m_akEmployees;

    public EmployeeScrollList(List<Employee> akEmployees, Transform kParent, Action<int> kOnClick, int nHighlight = -1) : base(Defines.Prefabs.EmployeeListButton, kParent)
    {
        m_akEmployees = akEmployees;
        for (int i = 0; i < akEmployees.Count; i++)
        {
            int nIndex = i;
            ListButton kRow = addRow<ListButton>(akEmployees[i].Name);
            kRow.m_kNameLabel.text = akEmployees[i].Name + " - " + Texts.Misc(((int)akEmployees[i].Position).ToString());
            kRow.m_kButton.onClick.AddListener(() =>
            {
                highlightRow(nIndex);
                kOnClick(nIndex);
            });
        }
        if (nHighlight >= 0)
            highlightRow(nHighlight);
    }
}
