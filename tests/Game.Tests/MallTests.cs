/*
 * Drives the mall through the running game. enter starts a game, loads the Mall scene and caches
 * its Mall and MallGUIHelper, which each test then uses to press buttons and read labels.
 * Purchases go through choose, which feeds an item type and number into the helper before
 * buyObject is called. Results are read back from GameData.Instance, the item markers and the last
 * message-log line. Furniture draws on private money, while the pizzeria uses the corporate
 * account. Every test calls enter first, because the cached fields are only filled there.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The mall: home furnishing, the game shop and the pizzeria.</summary>
public class MallTests : GameTest
{
    Mall m_kMall;
    MallGUIHelper m_kHelper;

    /// <summary>
    /// The order matters: the Mall components exist only after the scene is loaded, so the lookups
    /// come last.
    /// </summary>
    void enter()
    {
        Play.Start();
        Play.NewGame();
        Play.Run("load Mall");
        m_kMall = Tools.findGameObject<Mall>("Scripts");
        m_kHelper = Tools.findGameObject<MallGUIHelper>("Scripts");
    }

    static string lastNote()
    {
        // Log lines carry a prefix before ": ". Splitting into at most two parts keeps any later
        // colon inside the message text.
        return GameData.Instance.MessageLog.Last().Split(": ", 2)[1];
    }

    void choose(HomeAccessoires eType, int nID)
    {
        // The category is set before the number, because numbers repeat across types (couch 1 and
        // TV 1 are both used below).
        m_kHelper.initializeItemType((int)eType);
        m_kHelper.initializeItemID(nID);
    }

    ObjectStatus marker(HomeAccessoires eType, int nID)
    {
        // First throws if the mall has no marker for this type and number, so a wrong pair fails
        // at once instead of passing silently.
        return m_kMall.m_akItemMarkers.First(m => m.eItemType == eType && m.nID == nID);
    }

    [Fact]
    public void CaptionsNameEachShopAndItem()
    {
        enter();

        Assert.Equal("Couches", m_kHelper.kBtnLbFurnitureOption1.text);
        Assert.Equal("Mall-Music", Play.GameManager.m_sActiveMusic);
        // The localized furniture table supplies the expected captions, so the test holds whatever
        // the table text is.
        Parser kFurniture = new Parser((TextAsset)Resources.Load("Localization/Misc/Furniture", typeof(TextAsset)), 12);
        Assert.Equal(kFurniture.text("2-1", 2), m_kHelper.kLbElectroCeilingLightTitle[0].text);
        Assert.Equal(kFurniture.text("2-2", 2), m_kHelper.kLbElectroCeilingLightTitle[1].text);
        Assert.Equal(kFurniture.text("4-5", 2), m_kHelper.kLbFurnitureCouchTitle[4].text);
    }

    [Fact]
    public void ChosenItemShowsPriceDescriptionAndWhetherItCanBeHad()
    {
        enter();
        m_kMall.onBtnFurniture();

        choose(HomeAccessoires.Couch, 2);
        // Couch 2 is not offered yet, so its finalize button must stay disabled.
        Assert.Equal("not available yet", m_kHelper.kLbFurnitureDeliveryContent.text);
        Assert.False(m_kHelper.kBtnLbFurnitureFinalize.GetComponentInParent<Button>().interactable);

        choose(HomeAccessoires.Couch, 1);
        Parser kFurniture = new Parser((TextAsset)Resources.Load("Localization/Misc/Furniture", typeof(TextAsset)), 12);
        // The price label is the raw table value with ".00" appended, passed through
        // Tools.getMoneyNumber.
        Assert.Equal(Tools.getMoneyNumber(kFurniture.text("4-1", 1) + ".00", 2), m_kHelper.kLbFurniturePriceContent.text);
        Assert.Equal(kFurniture.text("4-1", 7), m_kHelper.kLbFurnitureDescContent.text);
        Assert.Equal("immediately", m_kHelper.kLbFurnitureDeliveryContent.text);
        Assert.True(m_kHelper.kBtnLbFurnitureFinalize.GetComponentInParent<Button>().interactable);
    }

    [Fact]
    public void ItemsAreBoughtWithPrivateMoneyAndMarkedBoughtOrLocked()
    {
        enter();
        m_kMall.onBtnFurniture();
        m_kHelper.buyObject();
        // With nothing chosen, buyObject only writes a note.
        Assert.Equal("You have to select an item!", lastNote());

        choose(HomeAccessoires.Couch, 1);
        m_kHelper.buyObject();
        // The private money of a fresh game is too low for couch 1.
        Assert.Equal("You cannot afford this item!", lastNote());

        GameData.Instance.PrivateMoney = 100000m;
        choose(HomeAccessoires.Couch, 1);
        m_kHelper.buyObject();
        // After the purchase the item is flagged in GameData.Instance.HomeItems and the markers
        // change: the couch right after the bought one becomes buyable, and the one after that
        // stays locked.
        Assert.True(GameData.Instance.HomeItems.Find(o => o.eItemType == HomeAccessoires.Couch && o.nID == 1).bBought);
        Assert.True(marker(HomeAccessoires.Couch, 1).kImgBought.gameObject.activeSelf);
        Assert.False(marker(HomeAccessoires.Couch, 2).kImgLocked.gameObject.activeSelf);
        Assert.True(marker(HomeAccessoires.Couch, 3).kImgLocked.gameObject.activeSelf);

        m_kMall.onBtnElectroStore();
        choose(HomeAccessoires.TV, 1);
        m_kHelper.buyObject();
        Assert.True(marker(HomeAccessoires.TV, 1).kImgBought.gameObject.activeSelf);

        // Private money is taken as a snapshot, so the later check can prove that the car purchase
        // charged it.
        decimal fMoney = GameData.Instance.PrivateMoney;
        m_kMall.onBtnCarDealer(0);
        m_kHelper.buyObject();
        Assert.True(m_kMall.m_kPanelCarDealer.activeSelf);
        Assert.Equal("already bought", m_kHelper.kLbCarDealerDeliveryContent.text);
        Assert.True(GameData.Instance.PrivateMoney < fMoney);
    }

    [Fact]
    public void BoutiqueOpensAndEachShopClosesBeforeTheMap()
    {
        enter();
        m_kMall.onBtnBoutique();
        Assert.True(m_kMall.m_kPanelBoutique.activeSelf);

        // onBack steps out one level at a time: first it closes the open shop panel, then it
        // leaves the mall for the map.
        m_kMall.onBack();
        Assert.False(m_kMall.m_kPanelBoutique.activeSelf);
        m_kMall.onBack();
        Assert.True(Play.GameManager.Map.visible());
    }

    [Fact]
    public void GameShopShowsLastYearsChartsAndAwards()
    {
        enter();
        // Six entries: the first three fill the chart and the last three feed the trophy buttons.
        // The "-" pair in the middle is expected to leave the middle trophy button disabled.
        GameData.Instance.ChartsTrophies = new[] { "A", "B", "C", "Best", "-", "Tech" }
            .Select(s => s == "-" ? new SaveData_ChartsTrophies("-", "-") : new SaveData_ChartsTrophies("Co " + s, "Game " + s)).ToList();

        m_kMall.onBtnGameShop();
        Assert.Equal("TOP CHARTS\n1989", m_kHelper.kLbGameShopHeader.text);
        Assert.Equal(new[] { "Game A", "Game B", "Game C" }, m_kHelper.kChartPositions.Select(p => p.GameName.text));

        m_kHelper.initializeGameShop(1);
        Assert.Equal(new[] { true, false, true }, m_kHelper.kBtns2DTrophies.Select(b => b.interactable));
        // Index 3 is the "Best" entry. The title joins localized text 88 with the year, and the
        // first 3D trophy is shown.
        m_kHelper.showTrophy(3);
        Assert.Equal(Texts.Misc("88") + " 1989", m_kHelper.kLbGameShopTitle.text);
        Assert.Equal("Game Best", m_kHelper.kLbGameShopGameContent.text);
        Assert.True(m_kHelper.kGos3DTrophies[0].activeSelf);
    }

    [Fact]
    public void PizzeriaIsJoinedOnlyWithTheMoney()
    {
        enter();
        m_kMall.onBtnPizzeria(0);
        Assert.True(m_kMall.m_kPopUpPizzeria.activeSelf);

        // 1000 is below the joining price, so Mafia must stay false.
        GameData.Instance.CorporateAccount = 1000m;
        m_kHelper.buyPizzeria();
        Assert.Equal("You can't afford to join the party!", lastNote());
        Assert.False(GameData.Instance.Mafia);

        GameData.Instance.CorporateAccount = 300000m;
        m_kHelper.buyPizzeria();
        Assert.True(GameData.Instance.Mafia);
        // 300000 minus 50000 left means joining took 250000 from the corporate account. The popup
        // then closes and the pizzeria panel opens.
        Assert.Equal(50000m, GameData.Instance.CorporateAccount);
        Assert.True(m_kMall.m_kPanelPizzeria.activeSelf);
        Assert.False(m_kMall.m_kPopUpPizzeria.activeSelf);
        Assert.Equal(Texts.Misc("105"), m_kHelper.kLbPizzaDescContent.text);
    }

    [Theory]
    [InlineData(0, 1500000, 0.25f)]
    [InlineData(1, 3500000, 0.75f)]
    public void EachSabotageCostsItsPriceAndHurtsARivalWhenItWorks(int nOffer, int nPrice, float fDamage)
    {
        enter();
        GameData.Instance.Mafia = true;
        m_kMall.onBtnPizzeria(nOffer);
        GameData.Instance.CorporateAccount = 0m;
        // With an empty account the order is refused with a note.
        m_kHelper.finalizePizzeria();
        Assert.Equal("You do not have enough money to order pizza!", lastNote());

        // Sum of the rivals' reputation before the loop. Each success should lower it by fDamage,
        // and each failure should leave it unchanged.
        float fReputation = GameData.Instance.Companies.Where(c => c.IsEnemy).Sum(c => c.Reputation);
        int nSuccesses = 0;
        // Sixty orders, each topped up to exactly the price, so the account must end at zero
        // whether the sabotage works or not.
        for (int i = 0; i < 60; i++)
        {
            GameData.Instance.CorporateAccount = nPrice;
            m_kHelper.finalizePizzeria();
            Assert.Equal(0m, GameData.Instance.CorporateAccount);
            if (lastNote().StartsWith("Your act of sabotage has been successful!"))
                nSuccesses++;
            else
                Assert.Equal("Your act of sabotage has failed - you wasted all that money!", lastNote());
        }

        // Worked case: offer 0 with 12 successes should drop the summed reputation by 12 * 0.25 =
        // 3, checked to three decimals.
        Assert.Equal(fReputation - nSuccesses * fDamage, GameData.Instance.Companies.Where(c => c.IsEnemy).Sum(c => c.Reputation), 3);
        // The outcome is random, so sixty tries are expected to give at least one success.
        Assert.True(nSuccesses > 0);
    }
}
