/*
 * Drives the advertising agency scene. Awake hides all four panels and starts the agency music.
 * Each on... handler opens one panel unless its block flag is set, and the flags are read again on
 * every click. Opening the company panel also has the GUI helper rebuild its list. onBack closes
 * open panels first and returns to the map only when none is showing.
 */
using UnityEngine;

/// <summary>
/// The advertising agency: the panels for adverts, products and the trade fair, and the market
/// analysis of the rival companies. A tutorial mission can block each of them.
/// </summary>
public class Advert : Scene
{
    public GameObject m_kAdvertPanel;
    public GameObject m_kProductPanel;
    public GameObject m_kTradefairPanel;
    public GameObject m_kCompanyPanel;

    public bool bBlockAdvert = false;
    public bool bBlockAdvertBack = false;
    public bool bBlockCompany = false;
    public bool bBlockEscape = false;
    public bool bBlockPopUp = false;
    public bool bBlockPopUpBack = false;
    public bool bBlockProduct = false;
    public bool bBlockTradefair = false;

    private AdvertGUIHelper m_kGuiHelper;

    protected override void Awake()
    {
        base.Awake();
        // The helper has to sit on the same GameObject, because onCompany calls it without a null
        // check.
        m_kGuiHelper = GetComponent<AdvertGUIHelper>();
        m_kAdvertPanel.SetActive(false);
        m_kProductPanel.SetActive(false);
        m_kTradefairPanel.SetActive(false);
        m_kCompanyPanel.SetActive(false);

        // The track restarts when another track is active or when nothing is playing, so coming
        // back while the agency music still plays does not restart it.
        if (m_kGameManager.m_sActiveMusic != "Advert-Music" || !m_kGameManager.Sound.isSoundPlaying())
        {
            m_kGameManager.m_sActiveMusic = "Advert-Music";
            StartCoroutine(m_kGameManager.Sound.playMusic("Advert-Music", true, GameData.Instance.MusicVolume));
        }
    }

    public void onAdvert()
    {
        if (!bBlockAdvert)
            m_kAdvertPanel.SetActive(true);
    }

    public void onProduct()
    {
        if (!bBlockProduct)
            m_kProductPanel.SetActive(true);
    }

    public void onTradefair()
    {
        if (!bBlockTradefair)
            m_kTradefairPanel.SetActive(true);
    }

    public void onCompany()
    {
        if (bBlockCompany)
            return;
        m_kCompanyPanel.SetActive(true);
        // The list is rebuilt every time the panel opens, so it shows the companies in GameData at
        // that moment.
        m_kGuiHelper.showCompanies();
    }

    /// <summary>Closes the open panel (the product panel before the advert panel), else goes to the map.</summary>
    public override void onBack()
    {
        if (m_kProductPanel.activeSelf || m_kAdvertPanel.activeSelf || m_kTradefairPanel.activeSelf || m_kCompanyPanel.activeSelf)
        {
            // This one flag stops back from closing any of the four panels, while leaving for the
            // map depends only on bBlockEscape.
            if (bBlockAdvertBack)
                return;
            // With the advert and product panels both open, the first back hides only the product
            // panel and the second hides the rest.
            if (m_kProductPanel.activeSelf)
                m_kProductPanel.SetActive(false);
            else
            {
                m_kAdvertPanel.SetActive(false);
                m_kTradefairPanel.SetActive(false);
                m_kCompanyPanel.SetActive(false);
            }
        }
        else if (!bBlockEscape)
            m_kGameManager.Map.visible(true, false);
    }
}
