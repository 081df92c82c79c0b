using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row for each project: its team against the team it may have, its end of production (the
/// planned one before it starts), its beta, and whether it runs in the year the timeline shows.
/// A click hands the project to the callback.
/// </summary>
public class ProjectScrollList : CreateScrollList
{
    private List<Product> m_akProducts;
    private int m_nYear;

    public ProjectScrollList(List<Product> akProducts, Transform kParent, Action<Product> kOnClick) : base(Defines.Prefabs.ProjectListButton, kParent)
    {
        m_akProducts = akProducts;
        m_nYear = Timeline.Instance.Year;
        for (int i = 0; i < akProducts.Count; i++)
        {
            int nIndex = i;
            ProjectListButton kRow = addRow<ProjectListButton>(akProducts[i].Name);
            kRow.m_kButton.onClick.AddListener(() =>
            {
                highlightRow(nIndex);
                kOnClick(m_akProducts[nIndex]);
            });
            show(nIndex, -1);
        }
    }

    public void update(int nYear)
    {
        m_nYear = nYear;
        for (int i = 0; i < m_akProducts.Count; i++)
            show(i, -1);
    }

    /// <summary>The team of role nRole (as EmployeeScrollListState) changed: its bar and the end date.</summary>
    public void updateProjectTime(Product kProduct, int nRole)
    {
        int nIndex = m_akProducts.IndexOf(kProduct);
        if (nIndex >= 0)
            show(nIndex, nRole);
    }

    public void startProject(Product kProduct)
    {
        updateProjectTime(kProduct, -1);
    }

    /// <summary>The row of project nIndex: the bar of role nRole, or of every role for -1.</summary>
    private void show(int nIndex, int nRole)
    {
        Product kProduct = m_akProducts[nIndex];
        ProjectListButton kRow = m_akListObjects[nIndex].GetComponent<ProjectListButton>();

        if (nRole < 0 || nRole == (int)EmployeeScrollListState.Programmer)
            kRow.m_kProgrammerBar.fillAmount = share(kProduct.Programmers.Count, kProduct.MaxProgrammer);
        if (nRole < 0 || nRole == (int)EmployeeScrollListState.GraphicArtists)
            kRow.m_kGraphicArtistsBar.fillAmount = share(kProduct.GraphicArtist.Count, kProduct.MaxGraphicArtists);
        if (nRole < 0 || nRole == (int)EmployeeScrollListState.SoundDesigner)
            kRow.m_kSoundDesignerBar.fillAmount = share(kProduct.SoundDesigner.Count, kProduct.MaxSoundDesigner);

        bool bStarted = kProduct.State == State.Production || kProduct.State == State.BetaPhase || kProduct.State == State.Paused;
        DateTime kStart = bStarted ? kProduct.StartProductionDate : Timeline.Instance.Time;
        DateTime kEnd = kStart.AddDays(kProduct.productionDays());
        kRow.m_kEndDate.text = kEnd.ToString("dd.MM.yyyy");
        kRow.m_kBetaStart.gameObject.SetActive(kProduct.InBetaPhase);
        kRow.m_kProductLogo.gameObject.SetActive(bStarted && kStart.Year <= m_nYear && kEnd.Year >= m_nYear);
    }

    private static float share(int nCount, int nMax)
    {
        return nMax > 0 ? Math.Min(1f, nCount / (float)nMax) : 0f;
    }
}
