using UnityEngine;

/// <summary>
/// The mall: the furniture store, the boutique, the car dealer, the electro store, the game shop
/// and the pizzeria, each a panel that its shop button opens. Its markers stand over the home items
/// on show, in the order of GameData's home items.
/// </summary>
public class Mall : Scene
{
    public GameObject m_kPanelFurniture;
    public GameObject m_kPanelBoutique;
    public GameObject m_kPanelCarDealer;
    public GameObject m_kPanelElectroStore;
    public GameObject m_kPanelGameShop;
    public GameObject m_kPanelPizzeria;
    public GameObject m_kPopUpPizzeria;
    public ObjectStatus[] m_akItemMarkers;

    private MallGUIHelper m_kGuiHelper;

    protected override void Awake()
    {
        base.Awake();
        m_kGuiHelper = Tools.findGameObject<MallGUIHelper>("Scripts");

        for (int i = 0; i < m_akItemMarkers.Length && i < GameData.Instance.HomeItems.Count; i++)
        {
            m_akItemMarkers[i].eItemType = GameData.Instance.HomeItems[i].eItemType;
            m_akItemMarkers[i].nID = GameData.Instance.HomeItems[i].nID;
        }
        m_kGuiHelper.checkFurniture();
        m_kGuiHelper.changeLanguage();

        if (m_kGameManager.m_sActiveMusic != "Mall-Music" || !m_kGameManager.Sound.isSoundPlaying())
        {
            m_kGameManager.m_sActiveMusic = "Mall-Music";
            StartCoroutine(m_kGameManager.Sound.playMusic("Mall-Music", true, GameData.Instance.MusicVolume));
        }
    }

    private void open(GameObject kPanel)
    {
        if (m_kPanelFurniture.activeSelf || m_kPanelBoutique.activeSelf || m_kPanelCarDealer.activeSelf || m_kPanelElectroStore.activeSelf
            || m_kPanelGameShop.activeSelf || m_kPanelPizzeria.activeSelf || m_kPopUpPizzeria.activeSelf)
            onBack();
        kPanel.SetActive(true);
        setCollider(false);
    }

    public void onBtnFurniture()
    {
        open(m_kPanelFurniture);
    }

    public void onBtnBoutique()
    {
        open(m_kPanelBoutique);
        m_kGuiHelper.initializeBoutique(0);
    }

    /// <summary>The car dealer, showing car nIndex (counted from 0).</summary>
    public void onBtnCarDealer(int nIndex)
    {
        open(m_kPanelCarDealer);
        m_kGuiHelper.initializeItemType((int)HomeAccessoires.Car);
        m_kGuiHelper.initializeItemID(nIndex + 1);
    }

    public void onBtnElectroStore()
    {
        open(m_kPanelElectroStore);
    }

    public void onBtnGameShop()
    {
        open(m_kPanelGameShop);
        m_kGuiHelper.initializeGameShop(0);
    }

    /// <summary>The pizzeria at offer nOffer, for those who joined it; the others are offered to join.</summary>
    public void onBtnPizzeria(int nOffer)
    {
        if (!GameData.Instance.Mafia)
        {
            open(m_kPopUpPizzeria);
            return;
        }
        open(m_kPanelPizzeria);
        m_kGuiHelper.initializePizzeria(nOffer);
    }

    public override void changeLanguage()
    {
        base.changeLanguage();
        m_kGuiHelper.changeLanguage();
    }

    /// <summary>Closes the open shop, which forgets its choice; with none open, the map.</summary>
    public override void onBack()
    {
        if (m_kPanelFurniture.activeSelf)
            m_kGuiHelper.deinitializeFurniture();
        else if (m_kPanelBoutique.activeSelf)
            m_kGuiHelper.deinitializeBoutique();
        else if (m_kPanelCarDealer.activeSelf)
            m_kGuiHelper.deinitializeCarDealer();
        else if (m_kPanelElectroStore.activeSelf)
            m_kGuiHelper.deinitializeElectroStore();
        else if (m_kPanelGameShop.activeSelf)
            m_kGuiHelper.deinitializeGameShop();
        else if (m_kPanelPizzeria.activeSelf)
            m_kGuiHelper.deinitializePizzeria();
        else if (!m_kPopUpPizzeria.activeSelf)
        {
            m_kGameManager.Map.visible(true, false);
            return;
        }
        m_kPanelFurniture.SetActive(false);
        m_kPanelBoutique.SetActive(false);
        m_kPanelCarDealer.SetActive(false);
        m_kPanelElectroStore.SetActive(false);
        m_kPanelGameShop.SetActive(false);
        m_kPanelPizzeria.SetActive(false);
        m_kPopUpPizzeria.SetActive(false);
        setCollider(true);
    }
}
