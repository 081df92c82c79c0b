/*
 * Builds a scroll list of market analysis rows, one for each company, from the
 * GoMarketAnalysisEntry prefab. Each row shows the company's long name and a popularity bar whose
 * fill and colour come from its reputation. Rows sit on alternating dark and light stripes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MarketingAnalysisList : CreateScrollList 
{
    /// <summary>
    /// A private copy of the constructor's list, so later changes to the caller's list don't change
    /// which rows are built.
    /// </summary>
    List<Company> akCompanies;

    Sprite kLightBackground = Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_light", typeof(Sprite)) as Sprite;
    Sprite kArchivedBackground = Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_archive", typeof(Sprite)) as Sprite;
    Sprite kDarkBackground = Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_dark", typeof(Sprite)) as Sprite;
    Sprite kHighlight = Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_highlighted", typeof(Sprite)) as Sprite;

    public MarketingAnalysisList(List<Company> kCompanies, Transform kParent) : base("Prefabs/GoMarketAnalysisEntry", kParent)
    {
        akCompanies = new List<Company>(kCompanies);
        populateList();
    }

    /// <summary>
    /// Appends rows and never removes existing ones, so a second call adds a second set.
    /// </summary>
    public void populateList()
    {
        int nRow = 0;

        foreach (Company company in akCompanies)
        {
            GameObject kButtonObject = Object.Instantiate(m_kListObject) as GameObject;
            kButtonObject.name = company.LongName;
            MarketAnalysisEntry kEntry = kButtonObject.GetComponent<MarketAnalysisEntry>();
                       
            kEntry.kImgCompanyLogo.gameObject.SetActive(false);
            kEntry.kLbCompanyName.text = company.LongName;

            // Reputation above zero fills from a quarter upward; zero or less fills up to a
            // quarter. Examples: 1 gives 1.0, 0.5 gives 0.625, 0 gives 0.25 and -1 gives 0.
            if(company.Reputation > 0)
            {
                kEntry.kImgCompanyPopularity.fillAmount = 0.25f + (company.Reputation * 0.75f);
            }
            else
            {
                kEntry.kImgCompanyPopularity.fillAmount = (company.Reputation + 1) * 0.25f;
            }            

            kEntry.kImgCompanyPopularity.color = new Color32(41, 191, 28, 255);

            // Above half fill, red is Calculator.Map of the fill from 0.5..1 onto 255..0, with
            // green at 255. At half or below, green is mapped from 0..0.5 onto 0..255, with red at
            // 255. Blue is 0 in both cases.
            if(kEntry.kImgCompanyPopularity.fillAmount > 0.5f)
            {
                kEntry.kImgCompanyPopularity.color = new Color32((byte)Calculator.Map(kEntry.kImgCompanyPopularity.fillAmount, 0.5f, 1f, 255, 0), 255, 0, 255);
            }
            else
            {
                kEntry.kImgCompanyPopularity.color = new Color32(255, (byte)Calculator.Map(kEntry.kImgCompanyPopularity.fillAmount, 0f, 0.5f, 0, 255), 0, 255);
            }

            kEntry.transform.SetParent(m_kParent);            
            RectTransform kRectTransform = kButtonObject.GetComponent<RectTransform>();
            kRectTransform.localScale = new Vector3(1, 1, 1);
            
            kEntry.kImgBackground.sprite = null;

            if (nRow % 2 == 0)
            {
                kEntry.kImgBackground.sprite = kDarkBackground;
            }
            else
            {
                kEntry.kImgBackground.sprite = kLightBackground;
            }

            
            m_akListObjects.Add(kEntry.gameObject);

            nRow++;
        }
    }

}
