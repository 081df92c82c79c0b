/*
 * Drives the mall's shop screens: it fills their labels with localized text, shows the price and
 * availability of the selected home item, and carries out the furniture, car, electronics and
 * pizzeria purchases against GameData. Selection state is kept in two fields. initializeItemType
 * sets the category and must run before initializeItemID, which builds a "type-item" key for the
 * furniture Parser table to read prices and descriptions. The method writes only to the store
 * panel that Mall reports as active. The pizzeria options are remembered only by which pizza image
 * is visible, so initializePizzeria must run before finalizePizzeria. After most purchases and
 * resets, checkFurniture calls Check on every ObjectStatus so the scene reflects what GameData
 * marks as bought.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class MallGUIHelper : MonoBehaviour
{
    // Furniture GUI
    public Toggle[] kTglsFurniture;
    /// <summary>
    /// Option labels for the furniture category toggles. kTglsFurniture[0] is the toggle that
    /// deinitializeFurniture turns back on.
    /// </summary>
    public Text kBtnLbFurnitureOption1;
    public Text kBtnLbFurnitureOption2;
    public Text kBtnLbFurnitureOption3;
    public Text kBtnLbFurnitureOption4;
    public Text kBtnLbFurnitureFinalize;

    /// <summary>
    /// Each store has pairs of caption and content labels. changeLanguage sets the captions and
    /// empties the content labels, and the initialize methods fill the content labels in later.
    /// </summary>
    public Text kLbFurniturePrice;
    public Text kLbFurniturePriceContent;
    public Text kLbFurnitureDelivery;
    public Text kLbFurnitureDeliveryContent;
    public Text kLbFurnitureDesc;
    public Text kLbFurnitureDescContent;

    public Image kImgFurniture;

    // Boutique GUI
    public Toggle[] kTglsBoutique;
    public Text kBtnLbBoutiqueOption1;
    public Text kBtnLbBoutiqueOption2;
    public Text kBtnLbBoutiqueFinalize;

    public Text kLbBoutiquePrice;
    public Text kLbBoutiquePriceContent;
    public Text kLbBoutiqueDelivery;
    public Text kLbBoutiqueDeliveryContent;
    public Text kLbBoutiqueDesc;
    public Text kLbBoutiqueDescContent;

    // CarDealer GUI
    public Toggle[] kTglsCarDealer;
    public Text kBtnLbCarDealerOption1;
    public Text kBtnLbCarDealerOption2;
    public Text kBtnLbCarDealerOption3;
    public Text kBtnLbCarDealerFinalize;

    public Text kLbCarDealerPrice;
    public Text kLbCarDealerPriceContent;
    public Text kLbCarDealerDelivery;
    public Text kLbCarDealerDeliveryContent;
    public Text kLbCarDealerDesc;
    public Text kLbCarDealerDescContent;

    // ElectroStore GUI
    public Toggle[] kTglsElectro;
    public Text kBtnLbElectroOption1;
    public Text kBtnLbElectroOption2;
    public Text kBtnLbElectroFinalize;

    public Text kLbElectroPrice;
    public Text kLbElectroPriceContent;
    public Text kLbElectroDelivery;
    public Text kLbElectroDeliveryContent;
    public Text kLbElectroDesc;
    public Text kLbElectroDescContent;
 
    // Pizzeria GUI
    public Toggle[] kTglsPizza;
    public Text kBtnLbPizzaOption1;
    public Text kBtnLbPizzaOption2;
    public Text kBtnLbPizzaFinalize;

    public Text kLbPizzaPrice;
    public Text kLbPizzaPriceContent;
    public Text kLbPizzaChance;
    /// <summary>
    /// Shows the success chance of the selected pizza option, written by initializePizzeria.
    /// </summary>
    public Text kLbPizzaChanceContent;
    public Text kLbPizzaDesc;
    public Text kLbPizzaDescContent;

    /// <summary>
    /// Only one of the two pizza images is active at a time. finalizePizzeria reads which one is
    /// active to decide which option and price apply.
    /// </summary>
    public Image kImgPizza1;
    public Image kImgPizza2;

    // GameShop GUI
    public Toggle[] kTglsGameShop;
    /// <summary>
    /// Chart row k shows ChartsTrophies[k], so ChartsTrophies needs at least as many entries as
    /// this array once it has any entries at all.
    /// </summary>
    public ChartPosition[] kChartPositions;
    /// <summary>
    /// Button k belongs to ChartsTrophies[k + 3]. Chart entries 0 to 2 have no award button.
    /// </summary>
    public Button[] kBtns2DTrophies;
    /// <summary>
    /// Indexed with the same offset of 3 as the award buttons. showTrophy(nID) shows object nID -
    /// 3.
    /// </summary>
    public GameObject[] kGos3DTrophies;
    public Text kBtnLbGameShopOption1;
    public Text kBtnLbGameShopOption2;

    public Text kLbGameShopHeader;
    public Text kLbGameShopTitle;
    public Text kLbGameShopCompany;
    public Text kLbGameShopCompanyContent;
    public Text kLbGameShopGame;
    public Text kLbGameShopGameContent;

    // Furniture GUI (texts)
    public Text kLbFurnitureCouchHeader;
    /// <summary>
    /// The title arrays are written at fixed indexes in changeLanguage. Each array needs at least
    /// as many elements as that method fills, for example five for couches and six for coffee
    /// tables.
    /// </summary>
    public Text[] kLbFurnitureCouchTitle;
    public Text kLbFurnitureCoffeeTableHeader;
    public Text[] kLbFurnitureCoffeeTableTitle;
    public Text kLbFurnitureSideboardHeader;
    public Text[] kLbFurnitureSideboardTitle;
    public Text kLbFurnitureCupboardHeader;
    public Text[] kLbFurnitureCupboardTitle;
    public Text kLbFurnitureCarpetHeader;
    public Text[] kLbFurnitureCarpetTitle;
    public Text kLbFurnitureDecorationHeader;
    public Text[] kLbFurnitureDecorationTitle;

    // ElectroStore GUI (texts)
    public Text kLbElectroTelephoneHeader;
    public Text[] kLbElectroTelephoneTitle;
    public Text kLbElectroTVHeader;
    public Text[] kLbElectroTVTitle;
    public Text kLbElectroStandardLightHeader;
    public Text[] kLbElectroStandardLightTitle;
    public Text kLbElectroCeilingLightHeader;
    public Text[] kLbElectroCeilingLightTitle;

    // Pizza GUI (texts)
    public Text kLbPopUpTitle;
    public Text kLbPopUpContent;

    // Misc
    private GameManager m_kGameManager;
    /// <summary>
    /// The active states of this script's store panels decide which store's labels initializeItemID
    /// writes to.
    /// </summary>
    private Mall        m_kMallMainScript;
    /// <summary>
    /// Rows are looked up by keys of the form "type-item". Column 1 holds the price, column
    /// Language + 2 holds the title and column Language + 7 holds the description.
    /// </summary>
    private Parser      m_kFurnitureParser;
    /// <summary>
    /// HomeAccessoires.None means no category is selected. buyObject refuses to buy anything while
    /// the category is None.
    /// </summary>
    private HomeAccessoires m_eSelectedType;
    /// <summary>
    /// A value of 0 means no item is selected. Item ids start at 1, and item 1 of each category is
    /// always offered.
    /// </summary>
    private int             m_nSelectedItem;

    //-----------------------------------------------------------------------------
    public MallGUIHelper()
    {
    }

    //-----------------------------------------------------------------------------
    public void Awake()
    {

        // Both objects are looked up by scene object name. Every later method uses them without a
        // null check, so objects with these names must exist.
        m_kGameManager = Tools.findGameObject<GameManager>("GameManager");
        m_kMallMainScript = Tools.findGameObject<Mall>("Scripts");

        // Load furniture parser
        TextAsset kTextAsset = (TextAsset)Resources.Load("Localization/Misc/Furniture", typeof(TextAsset));
        // Created in Awake, so changeLanguage and the price lookups depend on Awake having run
        // first.
        m_kFurnitureParser = new Parser(kTextAsset, 12);

        m_eSelectedType = HomeAccessoires.None;
        m_nSelectedItem = 0;
    }

    //-----------------------------------------------------------------------------
    public void changeLanguage()
    {
        // Furniture
        kBtnLbFurnitureOption1.text = Texts.Mall("Couches");
        kBtnLbFurnitureOption2.text = Texts.Mall("Coffee tables");
        kBtnLbFurnitureOption3.text = Texts.Mall("Cabinets");
        kBtnLbFurnitureOption4.text = Texts.Mall("Decoration");
        kBtnLbFurnitureFinalize.text = Texts.Mall("Buy");

        // Captions get a trailing colon. Content labels are emptied so that values left from the
        // previous language or selection disappear until an item is chosen again.
        kLbFurniturePrice.text = Texts.Mall("Price") + ":";
        kLbFurniturePriceContent.text = string.Empty;
        kLbFurnitureDelivery.text = Texts.Mall("Delivery date") + ":";
        kLbFurnitureDeliveryContent.text = string.Empty;
        kLbFurnitureDesc.text = Texts.Mall("Description") + ":";
        kLbFurnitureDescContent.text = string.Empty;

        // Boutique
        kBtnLbBoutiqueOption1.text = Texts.Mall("Normal clothing");
        kBtnLbBoutiqueOption2.text = Texts.Mall("Noble clothing");
        kBtnLbBoutiqueFinalize.text = Texts.Mall("Buy");

        kLbBoutiquePrice.text = Texts.Mall("Price") + ":";
        kLbBoutiquePriceContent.text = string.Empty;
        kLbBoutiqueDelivery.text = Texts.Mall("Delivery date") + ":";
        kLbBoutiqueDeliveryContent.text = string.Empty;
        kLbBoutiqueDesc.text = Texts.Mall("Description") + ":";
        kLbBoutiqueDescContent.text = string.Empty;

        // CarDealer
        kBtnLbCarDealerOption1.text = Texts.Mall("Car model C");
        kBtnLbCarDealerOption2.text = Texts.Mall("Car model B");
        kBtnLbCarDealerOption3.text = Texts.Mall("Classic car");
        kBtnLbCarDealerFinalize.text = Texts.Mall("Buy");

        kLbCarDealerPrice.text = Texts.Mall("Price") + ":";
        kLbCarDealerPriceContent.text = string.Empty;
        kLbCarDealerDelivery.text = Texts.Mall("Delivery date") + ":";
        kLbCarDealerDeliveryContent.text = string.Empty;
        kLbCarDealerDesc.text = Texts.Mall("Description") + ":";
        kLbCarDealerDescContent.text = string.Empty;

        // ElectroStore
        kBtnLbElectroOption1.text = Texts.Mall("Electrics");
        kBtnLbElectroOption2.text = Texts.Mall("Lighting");
        kBtnLbElectroFinalize.text = Texts.Mall("Buy");

        kLbElectroPrice.text = Texts.Mall("Price") + ":";
        kLbElectroPriceContent.text = string.Empty;
        kLbElectroDelivery.text = Texts.Mall("Delivery date") + ":";
        kLbElectroDeliveryContent.text = string.Empty;
        kLbElectroDesc.text = Texts.Mall("Description") + ":";
        kLbElectroDescContent.text = string.Empty;

        // Pizzeria
        kBtnLbPizzaOption1.text = Texts.Mall("Virus");
        kBtnLbPizzaOption2.text = Texts.Mall("Defamation");
        kBtnLbPizzaFinalize.text = Texts.Mall("Buy");

        kLbPizzaPrice.text = Texts.Mall("Price") + ":";
        kLbPizzaPriceContent.text = string.Empty;
        kLbPizzaChance.text = Texts.Mall("Chance") + ":";
        kLbPizzaChanceContent.text = string.Empty;
        kLbPizzaDesc.text = Texts.Mall("Description") + ":";
        kLbPizzaDescContent.text = string.Empty;

        // GameShop
        foreach (ChartPosition kPosition in kChartPositions)
        {
            // The chart rows are emptied here. initializeGameShop(0) fills them again when the
            // charts tab is opened.
            kPosition.CompanyName.text = string.Empty;
            kPosition.GameName.text = string.Empty;
        }
        kBtnLbGameShopOption1.text = Texts.Mall("Charts");
        kBtnLbGameShopOption2.text = Texts.Mall("Awards");

        // The charts cover the previous year, so the header shows Timeline.Instance.Year minus
        // one. initializeGameShop and showTrophy use the same year.
        kLbGameShopHeader.text = Texts.Mall("TOP CHARTS") + "\n" + (Timeline.Instance.Year - 1);
        kLbGameShopTitle.text = string.Empty;
        kLbGameShopCompany.text = Texts.Mall("Company") + ":";
        kLbGameShopCompanyContent.text = string.Empty;
        kLbGameShopGame.text = Texts.Mall("Game") + ":";
        kLbGameShopGameContent.text = string.Empty;

        // Additional texts
        {
            // Furniture
            kLbFurnitureCouchHeader.text = Texts.Mall("Couches");
            // Titles come from the furniture table and not from Texts. For example, key "4-1" is
            // type 4, item 1, read from column Language + 2.
            kLbFurnitureCouchTitle[0].text = m_kFurnitureParser.text("4-1", GameData.Instance.Language + 2);
            kLbFurnitureCouchTitle[1].text = m_kFurnitureParser.text("4-2", GameData.Instance.Language + 2);
            kLbFurnitureCouchTitle[2].text = m_kFurnitureParser.text("4-3", GameData.Instance.Language + 2);
            kLbFurnitureCouchTitle[3].text = m_kFurnitureParser.text("4-4", GameData.Instance.Language + 2);
            kLbFurnitureCouchTitle[4].text = m_kFurnitureParser.text("4-5", GameData.Instance.Language + 2);

            kLbFurnitureCoffeeTableHeader.text = Texts.Mall("Coffee tables");
            kLbFurnitureCoffeeTableTitle[0].text = m_kFurnitureParser.text("3-1", GameData.Instance.Language + 2);
            kLbFurnitureCoffeeTableTitle[1].text = m_kFurnitureParser.text("3-2", GameData.Instance.Language + 2);
            kLbFurnitureCoffeeTableTitle[2].text = m_kFurnitureParser.text("3-3", GameData.Instance.Language + 2);
            kLbFurnitureCoffeeTableTitle[3].text = m_kFurnitureParser.text("3-4", GameData.Instance.Language + 2);
            kLbFurnitureCoffeeTableTitle[4].text = m_kFurnitureParser.text("3-5", GameData.Instance.Language + 2);
            kLbFurnitureCoffeeTableTitle[5].text = m_kFurnitureParser.text("3-6", GameData.Instance.Language + 2);

            kLbFurnitureSideboardHeader.text = Texts.Mall("Sideboards");
            kLbFurnitureSideboardTitle[0].text = m_kFurnitureParser.text("9-1", GameData.Instance.Language + 2);
            kLbFurnitureSideboardTitle[1].text = m_kFurnitureParser.text("9-2", GameData.Instance.Language + 2);
            kLbFurnitureSideboardTitle[2].text = m_kFurnitureParser.text("9-3", GameData.Instance.Language + 2);

            kLbFurnitureCupboardHeader.text = Texts.Mall("Cupboards");
            kLbFurnitureCupboardTitle[0].text = m_kFurnitureParser.text("5-1", GameData.Instance.Language + 2);
            kLbFurnitureCupboardTitle[1].text = m_kFurnitureParser.text("5-2", GameData.Instance.Language + 2);

            kLbFurnitureCarpetHeader.text = Texts.Mall("Carpets");
            kLbFurnitureCarpetTitle[0].text = m_kFurnitureParser.text("1-1", GameData.Instance.Language + 2);
            kLbFurnitureCarpetTitle[1].text = m_kFurnitureParser.text("1-2", GameData.Instance.Language + 2);

            kLbFurnitureDecorationHeader.text = Texts.Mall("Decoration");
            kLbFurnitureDecorationTitle[0].text = m_kFurnitureParser.text("7-1", GameData.Instance.Language + 2);
            kLbFurnitureDecorationTitle[1].text = m_kFurnitureParser.text("7-2", GameData.Instance.Language + 2);
            // The decoration list combines items of two categories: keys 7-x fill slots 0 and 1,
            // and keys 8-x fill slots 2 and 3.
            kLbFurnitureDecorationTitle[2].text = m_kFurnitureParser.text("8-1", GameData.Instance.Language + 2);
            kLbFurnitureDecorationTitle[3].text = m_kFurnitureParser.text("8-2", GameData.Instance.Language + 2);

            // ElectroStore
            kLbElectroTelephoneHeader.text = Texts.Mall("Electrical Supplies");
            // These labels take their titles from category 6, although their header text reads as
            // electrical supplies.
            kLbElectroTelephoneTitle[0].text = m_kFurnitureParser.text("6-1", GameData.Instance.Language + 2);
            kLbElectroTelephoneTitle[1].text = m_kFurnitureParser.text("6-2", GameData.Instance.Language + 2);
            kLbElectroTelephoneTitle[2].text = m_kFurnitureParser.text("6-3", GameData.Instance.Language + 2);
            kLbElectroTelephoneTitle[3].text = m_kFurnitureParser.text("6-4", GameData.Instance.Language + 2);
            kLbElectroTelephoneTitle[4].text = m_kFurnitureParser.text("6-5", GameData.Instance.Language + 2);

            kLbElectroTVHeader.text = Texts.Mall("TV sets");
            kLbElectroTVTitle[0].text = m_kFurnitureParser.text("11-1", GameData.Instance.Language + 2);
            kLbElectroTVTitle[1].text = m_kFurnitureParser.text("11-2", GameData.Instance.Language + 2);
            kLbElectroTVTitle[2].text = m_kFurnitureParser.text("11-3", GameData.Instance.Language + 2);

            kLbElectroStandardLightHeader.text = Texts.Mall("Standard lights");
            kLbElectroStandardLightTitle[0].text = m_kFurnitureParser.text("10-1", GameData.Instance.Language + 2);
            kLbElectroStandardLightTitle[1].text = m_kFurnitureParser.text("10-2", GameData.Instance.Language + 2);

            kLbElectroCeilingLightHeader.text = Texts.Mall("Ceiling lights");
            kLbElectroCeilingLightTitle[0].text = m_kFurnitureParser.text("2-1", GameData.Instance.Language + 2);
            kLbElectroCeilingLightTitle[1].text = m_kFurnitureParser.text("2-2", GameData.Instance.Language + 2);

            // Pizza
            kLbPopUpTitle.text = Texts.Mall("Exclusive VIP pizzeria -La morte cerebrale-");
            // The %X placeholder is replaced with 250000 formatted as money, which is the amount
            // buyPizzeria takes from the corporate account.
            kLbPopUpContent.text = Regex.Replace(Texts.Mall("This is a very exclusive pizzeria for VIP patrons only. Do you care to spend the ridiculous amount of %X to join the party?"), "%X", Tools.getMoneyNumber("250000.00", 2, false));
        }
    }

    //-----------------------------------------------------------------------------
    public void initializeItemType(int nType)
    {
        // Casts the toggle's int to the enum without checking the range. The cast value goes back
        // into the parser keys through (int), so the enum values must match the table's type
        // numbers.
        m_eSelectedType = (HomeAccessoires)nType;
    }

    //-----------------------------------------------------------------------------
    public void initializeItemID(int nID)
    {
        // Refreshes every ObjectStatus before the new selection is shown.
        checkFurniture();

        m_nSelectedItem = nID;
        // Id 0 clears the price, delivery and description of the active panel and enables its Buy
        // button again. buyObject still rejects a click while nothing is selected.
        if (m_nSelectedItem == 0)
        {
            if (m_kMallMainScript.m_kPanelFurniture.activeSelf)
            {
                kLbFurniturePriceContent.text = string.Empty;
                kLbFurnitureDeliveryContent.text = string.Empty;
                kLbFurnitureDescContent.text = string.Empty;

                kBtnLbFurnitureFinalize.GetComponentInParent<Button>().interactable = true;
            }
            else if (m_kMallMainScript.m_kPanelCarDealer.activeSelf)
            {
                kLbCarDealerPriceContent.text = string.Empty;
                kLbCarDealerDeliveryContent.text = string.Empty;
                kLbCarDealerDescContent.text = string.Empty;

                kBtnLbCarDealerFinalize.GetComponentInParent<Button>().interactable = true;
            }
            else if (m_kMallMainScript.m_kPanelElectroStore.activeSelf)
            {
                kLbElectroPriceContent.text = string.Empty;
                kLbElectroDeliveryContent.text = string.Empty;
                kLbElectroDescContent.text = string.Empty;

                kBtnLbElectroFinalize.GetComponentInParent<Button>().interactable = true;
            }
        }
        else
        {
            if (m_kMallMainScript.m_kPanelFurniture.activeSelf)
            {
                // Builds the key from the category number and the item id. For example, category 3
                // and item 5 give "3-5". ".00" is appended to the price read from column 1 before
                // it is formatted as money.
                kLbFurniturePriceContent.text = Tools.getMoneyNumber(m_kFurnitureParser.text(((int)m_eSelectedType).ToString() + "-" + m_nSelectedItem.ToString(), 1) + ".00", 2, false);
                // The description column is offset by the language index. Language 0 reads column
                // 7 and language 1 reads column 8.
                kLbFurnitureDescContent.text = m_kFurnitureParser.text(((int)m_eSelectedType).ToString() + "-" + m_nSelectedItem.ToString(), GameData.Instance.Language + 7);
            }
            else if (m_kMallMainScript.m_kPanelCarDealer.activeSelf)
            {
                kLbCarDealerPriceContent.text = Tools.getMoneyNumber(m_kFurnitureParser.text(((int)m_eSelectedType).ToString() + "-" + m_nSelectedItem.ToString(), 1) + ".00", 2, false);
                kLbCarDealerDescContent.text = m_kFurnitureParser.text(((int)m_eSelectedType).ToString() + "-" + m_nSelectedItem.ToString(), GameData.Instance.Language + 7);
            }
            else if (m_kMallMainScript.m_kPanelElectroStore.activeSelf)
            {
                kLbElectroPriceContent.text = Tools.getMoneyNumber(m_kFurnitureParser.text(((int)m_eSelectedType).ToString() + "-" + m_nSelectedItem.ToString(), 1) + ".00", 2, false);
                kLbElectroDescContent.text = m_kFurnitureParser.text(((int)m_eSelectedType).ToString() + "-" + m_nSelectedItem.ToString(), GameData.Instance.Language + 7);
            }

            // Availability follows a chain per category. An item already owned shows "already
            // bought" and is blocked. Item 1 is always immediate. Any other item is immediate only
            // if the item before it is owned. For example, with items 1 and 2 owned, item 3 is
            // buyable and item 4 shows "not available yet".
            if (GameData.Instance.HomeItems.Find(o => o.eItemType == m_eSelectedType && o.nID == m_nSelectedItem).bBought == true)
            {
                if (m_kMallMainScript.m_kPanelFurniture.activeSelf)
                {
                    kLbFurnitureDeliveryContent.text = Texts.Mall("already bought");
                    kBtnLbFurnitureFinalize.GetComponentInParent<Button>().interactable = false;
                }
                else if (m_kMallMainScript.m_kPanelCarDealer.activeSelf)
                {
                    kLbCarDealerDeliveryContent.text = Texts.Mall("already bought");
                    kBtnLbCarDealerFinalize.GetComponentInParent<Button>().interactable = false;
                }
                else if (m_kMallMainScript.m_kPanelElectroStore.activeSelf)
                {
                    kLbElectroDeliveryContent.text = Texts.Mall("already bought");
                    kBtnLbElectroFinalize.GetComponentInParent<Button>().interactable = false;
                }
            }
            else if (m_nSelectedItem == 1)
            {
                if (m_kMallMainScript.m_kPanelFurniture.activeSelf)
                {
                    kLbFurnitureDeliveryContent.text = Texts.Mall("immediately");
                    kBtnLbFurnitureFinalize.GetComponentInParent<Button>().interactable = true;
                }
                else if (m_kMallMainScript.m_kPanelCarDealer.activeSelf)
                {
                    kLbCarDealerDeliveryContent.text = Texts.Mall("immediately");
                    kBtnLbCarDealerFinalize.GetComponentInParent<Button>().interactable = true;
                }
                else if (m_kMallMainScript.m_kPanelElectroStore.activeSelf)
                {
                    kLbElectroDeliveryContent.text = Texts.Mall("immediately");
                    kBtnLbElectroFinalize.GetComponentInParent<Button>().interactable = true;
                }
            }
            else if (GameData.Instance.HomeItems.Find(o => o.eItemType == m_eSelectedType && o.nID == (m_nSelectedItem - 1)).bBought == true)
            {
                // Reached when item n - 1 of the same category is owned, which unlocks item n for
                // purchase.
                if (m_kMallMainScript.m_kPanelFurniture.activeSelf)
                {
                    kLbFurnitureDeliveryContent.text = Texts.Mall("immediately");
                    kBtnLbFurnitureFinalize.GetComponentInParent<Button>().interactable = true;
                }
                else if (m_kMallMainScript.m_kPanelCarDealer.activeSelf)
                {
                    kLbCarDealerDeliveryContent.text = Texts.Mall("immediately");
                    kBtnLbCarDealerFinalize.GetComponentInParent<Button>().interactable = true;
                }
                else if (m_kMallMainScript.m_kPanelElectroStore.activeSelf)
                {
                    kLbElectroDeliveryContent.text = Texts.Mall("immediately");
                    kBtnLbElectroFinalize.GetComponentInParent<Button>().interactable = true;
                }
            }
            else
            {
                if (m_kMallMainScript.m_kPanelFurniture.activeSelf)
                {
                    // Neither the item nor the one before it is owned, so the Buy button is
                    // disabled.
                    kLbFurnitureDeliveryContent.text = Texts.Mall("not available yet");
                    kBtnLbFurnitureFinalize.GetComponentInParent<Button>().interactable = false;
                }
                else if (m_kMallMainScript.m_kPanelCarDealer.activeSelf)
                {
                    kLbCarDealerDeliveryContent.text = Texts.Mall("not available yet");
                    kBtnLbCarDealerFinalize.GetComponentInParent<Button>().interactable = false;
                }
                else if (m_kMallMainScript.m_kPanelElectroStore.activeSelf)
                {
                    kLbElectroDeliveryContent.text = Texts.Mall("not available yet");
                    kBtnLbElectroFinalize.GetComponentInParent<Button>().interactable = false;
                }
            }
        }
    }

    //-----------------------------------------------------------------------------
    public void initializeBoutique(int nID)
    {
    }

    //-----------------------------------------------------------------------------
    public void initializeGameShop(int nID)
    {
        // Id 0 shows the charts tab and any other id shows the awards tab.
        if (nID == 0)
        {
            kLbGameShopHeader.text = Texts.Mall("TOP CHARTS") + "\n" + (Timeline.Instance.Year - 1);
            for (int i = 0; i < kChartPositions.Length; i++)
            {
                // Every row first shows "---". This placeholder stays in place only when there are
                // no chart entries at all.
                kChartPositions[i].CompanyName.text = "---";
                kChartPositions[i].GameName.text = "---";
            }
            if (GameData.Instance.ChartsTrophies.Count > 0)
            {
                for (int i = 0; i < kChartPositions.Length; i++)
                {
                    // Row i reads trophy entry i directly, so the entry count must not be smaller
                    // than kChartPositions.Length.
                    kChartPositions[i].CompanyName.text = GameData.Instance.ChartsTrophies[i].CompanyName;
                    kChartPositions[i].GameName.text = GameData.Instance.ChartsTrophies[i].GameName;
                }
            }
        }
        else
        {
            // All award buttons are disabled first, so that only awards present in the current
            // data can be clicked.
            foreach (Button kBtn2DTrophie in kBtns2DTrophies)
                kBtn2DTrophie.interactable = false;

            // Awards start at entry 3. With fewer than four entries there is no award, and every
            // button stays disabled.
            if (GameData.Instance.ChartsTrophies.Count >= 4)
            {
                for (int i = 3; i < GameData.Instance.ChartsTrophies.Count; i++)
                {
                    kBtns2DTrophies[i - 3].interactable = true;
                    // An entry whose company and game are both "-" has no winner, so its button
                    // stays disabled. For example, entry 5 controls button 2.
                    if (GameData.Instance.ChartsTrophies[i].CompanyName == "-" && GameData.Instance.ChartsTrophies[i].GameName == "-")
                        kBtns2DTrophies[i - 3].interactable = false;
                }
            }
        }
    }

    //-----------------------------------------------------------------------------
    public void initializePizzeria(int nID)
    {
        // Both images and all content labels are reset before one option is shown. An id other
        // than 0 or 1 leaves the panel empty and shows no image.
        kImgPizza1.gameObject.SetActive(false);
        kImgPizza2.gameObject.SetActive(false);

        kLbPizzaPriceContent.text = string.Empty;
        kLbPizzaChanceContent.text = string.Empty;
        kLbPizzaDescContent.text = string.Empty;

        if (nID == 0)
        {
            kImgPizza1.gameObject.SetActive(true);

            // These prices match the amounts that finalizePizzeria deducts for each option.
            kLbPizzaPriceContent.text = Tools.getMoneyNumber("1500000.00", 2, false);
            // The displayed chance matches the dice check in finalizePizzeria: 15 percent for the
            // first option and 5 percent for the second.
            kLbPizzaChanceContent.text = "% " + Tools.getMoneyNumber("15.00", 2, true);
            kLbPizzaDescContent.text = Texts.Misc("105");
        }
        else if (nID == 1)
        {
            kImgPizza2.gameObject.SetActive(true);

            kLbPizzaPriceContent.text = Tools.getMoneyNumber("3500000.00", 2, false);
            kLbPizzaChanceContent.text = "% " + Tools.getMoneyNumber("5.00", 2, true);
            kLbPizzaDescContent.text = Texts.Misc("106");
        }
    }
    
    //-----------------------------------------------------------------------------
    public void deinitializeFurniture()
    {
        // Selects the first category toggle again and clears the selection, so the panel opens
        // with nothing chosen next time.
        kTglsFurniture[0].isOn = true;
        m_eSelectedType = HomeAccessoires.None;
        m_nSelectedItem = 0;
        checkFurniture();
    }

    //-----------------------------------------------------------------------------
    public void deinitializeBoutique()
    {
        // The boutique has no selection state of its own. initializeBoutique has an empty body, so
        // this call changes nothing.
        kTglsBoutique[0].isOn = true;
        initializeBoutique(0);
        checkFurniture();
    }
    
    //-----------------------------------------------------------------------------
    public void deinitializeCarDealer()
    {
        kTglsCarDealer[0].isOn = true;
        m_eSelectedType = HomeAccessoires.None;
        m_nSelectedItem = 0;
        checkFurniture();
    }
    
    //-----------------------------------------------------------------------------
    public void deinitializeElectroStore()
    {
        kTglsElectro[0].isOn = true;
        m_eSelectedType = HomeAccessoires.None;
        m_nSelectedItem = 0;
        checkFurniture();
    }
    
    //-----------------------------------------------------------------------------
    public void deinitializeGameShop()
    {
        kTglsGameShop[0].isOn = true;
        // Resets the chart labels, then hides all 3D trophies and disables all award buttons,
        // which leaves the awards view empty.
        initializeGameShop(0);

        for (int i = 0; i < kGos3DTrophies.Length; i++)
            kGos3DTrophies[i].SetActive(false);

        for (int i = 0; i < kBtns2DTrophies.Length; i++)
            kBtns2DTrophies[i].interactable = false;
    }
    
    //-----------------------------------------------------------------------------
    public void deinitializePizzeria()
    {
        kTglsPizza[0].isOn = true;
        // Shows the first pizza option again, so the image that finalizePizzeria reads is in a
        // defined state.
        initializePizzeria(0);
    }

    //-----------------------------------------------------------------------------
    public void finalizePizzeria()
    {
        // nSuccessID stays -1 unless an enemy is hit. Every path that leaves it at -1 returns
        // before the final note that uses it as an index.
        bool bSuccess = false;
        int nSuccessID = -1;

        // The visible image tells which option is selected. If image 1 is hidden, the second, more
        // expensive option is charged.
        if (kImgPizza1.gameObject.activeSelf == true)
        {
            if (GameData.Instance.CorporateAccount >= 1500000.0m)
            {
                // The money is taken and booked as a miscellaneous expense in the last balance
                // sheet before the dice roll, so it is lost on failure too.
                GameData.Instance.CorporateAccount -= 1500000.0m;
                GameData.Instance.BalanceSheets.Last().OutgoingsMisc += 1500000f;

                // The int overload of UnityEngine.Random.Range excludes its maximum and returns 1
                // to 99. Values 85 to 99 succeed, which is 15 of the 99 possible results.
                if (UnityEngine.Random.Range(1, 100) >= 85)
                {
                    while (!bSuccess)
                    {
                        // Draws random company indexes until one is flagged IsEnemy. The upper
                        // bound Count - 1 is exclusive.
                        nSuccessID = UnityEngine.Random.Range(0, GameData.Instance.Companies.Count - 1);
                        if (GameData.Instance.Companies[nSuccessID].IsEnemy == true)
                        {
                            GameData.Instance.Companies[nSuccessID].Reputation -= 0.25f;
                            // Each hit that leaves the target's reputation below -1.0 adds one to
                            // AssassinatedEnemies. For example, a company at -0.9 drops to -1.15
                            // and is counted.
                            if (GameData.Instance.Companies[nSuccessID].Reputation < -1.0f)
                            {
                                GameData.Instance.AssassinatedEnemies += 1;
                            }
                            bSuccess = true;
                        }
                    }
                }
                else
                {
                    m_kGameManager.Hud.showNote(Texts.Mall("Your act of sabotage has failed - you wasted all that money!"));
                    // Returns early, so the success note at the end is not shown.
                    return;
                }
            }
            else
            {
                m_kGameManager.Hud.showNote(Texts.Mall("You do not have enough money to order pizza!"));
                return;
            }
        }
        else
        {
            if (GameData.Instance.CorporateAccount >= 3500000.0m)
            {
                GameData.Instance.CorporateAccount -= 3500000.0m;
                GameData.Instance.BalanceSheets.Last().OutgoingsMisc += 3500000f;
                // Succeeds only for rolls 1 to 5 out of the possible values 1 to 99.
                if (UnityEngine.Random.Range(1, 100) <= 5)
                {
                    while (!bSuccess)
                    {
                        nSuccessID = UnityEngine.Random.Range(0, GameData.Instance.Companies.Count - 1);
                        if (GameData.Instance.Companies[nSuccessID].IsEnemy == true)
                        {

                            // The second option lowers reputation three times as much as the
                            // first, so a company at -0.5 drops to -1.25 and is counted.
                            GameData.Instance.Companies[nSuccessID].Reputation -= 0.75f;
                            if (GameData.Instance.Companies[nSuccessID].Reputation < -1.0f)
                            {
                                GameData.Instance.AssassinatedEnemies += 1;
                            }

                            bSuccess = true;
                        }
                    }
                }
                else
                {
                    m_kGameManager.Hud.showNote(Texts.Mall("Your act of sabotage has failed - you wasted all that money!"));
                    return;
                }
            }
            else
            {
                m_kGameManager.Hud.showNote(Texts.Mall("You do not have enough money to order pizza!"));
                return;
            }
        }

        // Reached only after a successful hit, so nSuccessID indexes the company that was hit.
        m_kGameManager.Hud.showNote(Regex.Replace(Texts.Mall("Your act of sabotage has been successful! The company %X suffered severe damage!"), "%X", GameData.Instance.Companies[nSuccessID].LongName));
    }

    //-----------------------------------------------------------------------------
    public void showTrophy(int nID)
    {
        // Hides all trophies first so that only the chosen award is visible.
        for (int i = 0; i < kGos3DTrophies.Length; i++)
            kGos3DTrophies[i].SetActive(false);

        // nID is a chart entry index starting at 3. For example, nID 5 shows 3D object 2 and uses
        // Misc key "90" (88 + 5 - 3) for the title.
        kGos3DTrophies[nID - 3].SetActive(true);
        kLbGameShopTitle.text = Texts.Misc((88 + nID - 3).ToString()) + " " + (Timeline.Instance.Year - 1);
        // Unlike the 3D object and the title key, the trophy data is read at nID without the
        // offset of 3.
        kLbGameShopCompanyContent.text = GameData.Instance.ChartsTrophies[nID].CompanyName;
        kLbGameShopGameContent.text = GameData.Instance.ChartsTrophies[nID].GameName;
    }

    //-----------------------------------------------------------------------------
    public void buyObject()
    {
        // Checks in order: first that an item is selected, then that PrivateMoney covers the price
        // read from column 1 of the table.
        if (m_eSelectedType == HomeAccessoires.None || m_nSelectedItem <= 0)
        {
            m_kGameManager.Hud.showNote(Texts.Mall("You have to select an item!"));
        }
        else if (GameData.Instance.PrivateMoney < int.Parse(m_kFurnitureParser.text(((int)m_eSelectedType).ToString() + "-" + m_nSelectedItem.ToString(), 1)))
        {
            m_kGameManager.Hud.showNote(Texts.Mall("You cannot afford this item!"));
        }
        else
        {
            // The price is parsed as an int from the same column that initializeItemID shows with
            // ".00" appended. The item is marked as bought before the money is deducted.
            GameData.Instance.HomeItems.Find(o => o.eItemType == m_eSelectedType && o.nID == m_nSelectedItem).bBought = true;
            GameData.Instance.PrivateMoney -= int.Parse(m_kFurnitureParser.text(((int)m_eSelectedType).ToString() + "-" + m_nSelectedItem.ToString(), 1));

            // Both branches clear the selection. A car purchase also asks Mall to reopen the car
            // dealer.
            if (m_eSelectedType == HomeAccessoires.Car)
            {
                // Kept in a local because initializeItemType and initializeItemID below reset the
                // selection fields.
                int nBought = m_nSelectedItem;
                initializeItemType((int)HomeAccessoires.None);
                initializeItemID(0);
                // Car items are 1-based, so item n becomes argument n - 1 for onBtnCarDealer.
                m_kMallMainScript.onBtnCarDealer(nBought - 1);
            }
            else
            {
                initializeItemType((int)HomeAccessoires.None);
                initializeItemID(0);
            }

            // Runs Check again after the purchase so that scene objects follow the new bought
            // state.
            checkFurniture();
        }
    }

    //-----------------------------------------------------------------------------
    public void buyPizzeria()
    {
        // The entry fee is 250000, the same amount shown in the pop-up text built in
        // changeLanguage.
        if (GameData.Instance.CorporateAccount >= 250000.0m)
        {
            // The Mafia flag is set before the money is deducted. Both happen only when the
            // account can cover the fee.
            GameData.Instance.Mafia = true;
            GameData.Instance.CorporateAccount -= 250000.0m;
            GameData.Instance.BalanceSheets.Last().OutgoingsMisc += 250000f;
            // Mall is looked up again by name here instead of through m_kMallMainScript. onBack
            // runs first, and then the pizzeria opens on option 0.
            Tools.findGameObject<Mall>("Scripts").onBack();
            Tools.findGameObject<Mall>("Scripts").onBtnPizzeria(0);
        }
        else
        {
            m_kGameManager.Hud.showNote(Texts.Mall("You can't afford to join the party!"));
        }
    }

    //-----------------------------------------------------------------------------
    public void checkFurniture()
    {
        // Resources.FindObjectsOfTypeAll also returns inactive objects, so objects that are
        // currently hidden are checked as well.
        ObjectStatus[] kObjects = Resources.FindObjectsOfTypeAll<ObjectStatus>();
        foreach (ObjectStatus kObject in kObjects)
        {
            kObject.Check();
        }
    }
}
