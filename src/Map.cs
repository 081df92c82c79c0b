using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The town map over the scenes: it shows the places to go; a mission can block each place.
/// </summary>
public class Map : MonoBehaviour
{
    public GameObject m_kMapPanel;

    public bool bBlockAdvert = false;
    public bool bBlockBank = false;
    public bool bBlockHome = false;
    public bool bBlockLawyer = false;
    public bool bBlockMall = false;
    public bool bBlockOffice = false;
    public bool bBlockOffice2 = false;
    public bool bBlockProduction = false;
    public bool bBlockRecovery = false;
    public bool bBlockTradefair = false;
    public bool bBlockUniversity = false;

    private bool m_bVisible;

    void Awake()
    {
        m_kMapPanel.SetActive(false);
    }

    public bool visible()
    {
        return m_bVisible;
    }

    /// <summary>Shows or hides the map; the HUD's overview stays over it when bShowOverview.</summary>
    public void visible(bool bVisible, bool bShowOverview)
    {
        m_bVisible = bVisible;
        m_kMapPanel.SetActive(bVisible);
        Hud kHud = Tools.findGameObject<Hud>("Hud");
        if (kHud != null)
            kHud.setOverviewVisibility(!bVisible || bShowOverview);
    }

    /// <summary>A click on a place: its scene loads, unless the mission blocks it.</summary>
    public void onPlace(string sScene)
    {
        Dictionary<string, bool> kBlocked = new Dictionary<string, bool>
        {
            { "AdvertisingAgency", bBlockAdvert }, { "Bank", bBlockBank }, { "Home", bBlockHome }, { "Law", bBlockLawyer },
            { "Mall", bBlockMall }, { "Office", bBlockOffice }, { "DeveloperOffice", bBlockOffice2 }, { "Production", bBlockProduction },
            { "Recovery", bBlockRecovery }, { "Tradefair", bBlockTradefair }, { "University", bBlockUniversity }
        };
        bool bBlock;
        if (kBlocked.TryGetValue(sScene, out bBlock) && bBlock)
            return;
        visible(false, true);
        Application.LoadLevel(sScene);
    }
}
