using UnityEngine;

/// <summary>
/// The advertising agency's lists: the market analysis of the companies.
/// </summary>
public class AdvertGUIHelper : MonoBehaviour
{
    public Transform m_kCompanyListParent;

    private MarketingAnalysisList m_kCompanyList;

    /// <summary>A row for each company with its reputation.</summary>
    public void showCompanies()
    {
        if (m_kCompanyList != null)
            m_kCompanyList.clear();
        m_kCompanyList = new MarketingAnalysisList(GameData.Instance.Companies, m_kCompanyListParent);
    }
}
