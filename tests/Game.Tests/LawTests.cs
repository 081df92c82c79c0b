/*
 * Exercises the law office scene: buying licences and public engines from the notary, offering an
 * own engine for sale, and listing, signing, renegotiating and fulfilling contracts with the
 * lawyer. Each test calls enter, which starts a new endless game or a numbered mission, loads the
 * office and picks up the Law controller and its GUI helper from the Scripts object. Tests drive
 * the controller's handlers directly or through Play.Run. They read results back from game data,
 * from rows (the active children of a list parent) and from lastNote (the text of the newest log
 * message).
 */
using System.Collections.Generic;
using Kender.uGUI;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The law office: the notary's licences and engines, the lawyer's contracts.</summary>
public class LawTests : GameTest
{
    /// <summary>
    /// Both fields are set by enter and replaced on each call, so a test that enters twice uses the
    /// second scene's objects.
    /// </summary>
    Law m_kLaw;
    LawGUIHelper m_kHelper;

    /// <summary>A new endless game (or mission nMission), then the law office.</summary>
    void enter(int nMission = 0)
    {
        Play.Start();
        if (nMission == 0)
            Play.NewGame();
        else
        {
            // A mission is started from its number given as text, and one frame runs before the
            // office is loaded.
            new MissionData().StartMission(nMission.ToString());
            Play.Run("frames 1");
        }
        Play.Run("load Law");
        m_kLaw = Tools.findGameObject<Law>("Scripts");
        m_kHelper = Tools.findGameObject<LawGUIHelper>("Scripts");
    }

    static string lastNote()
    {
        // Each log entry is split at its first ": " and the part after it is returned, so a
        // message that itself contains ": " stays whole.
        return GameData.Instance.MessageLog.Last().Split(": ", 2)[1];
    }

    static List<string> rows(string sParent)
    {
        // Rows come back in transform order, and only active children count.
        return GameObject.Find(sParent).transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToList();
    }

    [Fact]
    public void EnteringPlaysItsMusicAndShowsItsCaptions()
    {
        enter();

        Assert.Equal("Law-Music", Play.GameManager.m_sActiveMusic);
        Assert.Equal("Publishing contracts", m_kHelper.m_kBtnLbLawyerPublisher.text);
        Assert.False(m_kLaw.m_kMissionCanvas.activeSelf);

        enter(3);
        Assert.True(m_kLaw.m_kMissionCanvas.activeSelf);
    }

    [Fact]
    public void DoorsOpenOnHoverAndOpenTheirPanelOnClick()
    {
        enter();
        Animation kDoor = m_kLaw.m_kNotarDoor2.GetComponent<Animation>();

        // Hovering the first notary door plays the second door's animation forward (speed 1) and
        // shows the Notary hover text; leaving plays the animation backward (speed -1).
        Play.Run("call m_kNotarDoor1 UseObject.OnMouseEnter");
        Assert.Equal(1f, kDoor["law_door_anim_1"].speed);
        Assert.Equal("Notary", Tools.findGameObject<Hud>("Hud").m_kHoverText.text);
        Play.Run("call m_kNotarDoor1 UseObject.OnMouseExit");
        Assert.Equal(-1f, kDoor["law_door_anim_1"].speed);

        Play.Run("call m_kNotarDoor1 UseObject.OnMouseDown");
        Assert.True(m_kLaw.m_kNotaryPanel.activeSelf);
        // A click opens the panel and disables the door's UseObject. One onBack closes a panel,
        // and a second onBack from the office brings up the map.
        Assert.False(m_kLaw.m_kNotarDoor1.GetComponent<UseObject>().enabled);
        m_kLaw.onBack();
        Assert.False(m_kLaw.m_kNotaryPanel.activeSelf);

        Play.Run("call m_kLawDoor2 UseObject.OnMouseDown");
        Assert.True(m_kLaw.m_kLawyerPanel.activeSelf);
        Assert.Equal("Available contracts", m_kHelper.m_kLbLawyerHeaderContract.text);

        m_kLaw.onBack();
        m_kLaw.onBack();
        Assert.True(Play.GameManager.Map.visible());
    }

    [Fact]
    public void LicenceIsBoughtWithEnoughMoneyAndShownAmongTheOwned()
    {
        enter();
        License kLicense = GameData.Instance.Licenses[0];
        // Dating the licence to January 1990 makes it appear in a new game's notary list as row
        // "1".
        kLicense.nYear = 1990;
        kLicense.nMonth = 1;
        m_kLaw.onBtnNotaryClick(0);
        Assert.Equal(new[] { "1" }, rows("m_kNotaryLicenseListParent"));

        // Purchases are checked in order: a selection first, then enough money. Only the third
        // attempt buys, takes fActualPrice from the account and books it as licence outgoings on
        // the last balance sheet.
        m_kLaw.onBtnNotaryLicenseBuy();
        Assert.Equal("Please select a license from the list!", lastNote());

        m_kLaw.onScrollNotaryLicense("1");
        Assert.Equal(kLicense.sName, m_kHelper.m_kLbNotaryHeaderDesc.text);
        GameData.Instance.CorporateAccount = 10m;
        m_kLaw.onBtnNotaryLicenseBuy();
        Assert.Equal("To acquire this license you havn't enough money!", lastNote());

        GameData.Instance.CorporateAccount = 500000m;
        m_kLaw.onBtnNotaryLicenseBuy();
        Assert.True(kLicense.bOwnThis);
        Assert.Equal(500000m - (decimal)kLicense.fActualPrice, GameData.Instance.CorporateAccount);
        Assert.Equal(kLicense.fActualPrice, GameData.Instance.BalanceSheets.Last().OutgoingsLicenses);

        // Switching to the owned list relabels the toggle and disables the buy button.
        m_kLaw.onBtnNotaryLicenceShow();
        Play.Run("frames 1");
        Assert.Equal(new[] { "1" }, rows("m_kNotaryLicenseListParent"));
        Assert.Equal("Offered licenses", m_kLaw.m_kLbLicenseBtn.text);
        Assert.False(m_kLaw.m_kBtnLicenseBuy.interactable);

        // After switching the list again and selecting the owned licence, buying once more leaves
        // the account as it was.
        m_kLaw.onScrollNotaryLicense("1");
        m_kLaw.onBtnNotaryLicenceShow();
        m_kLaw.onBtnNotaryLicenseBuy();
        Assert.Equal(500000m - (decimal)kLicense.fActualPrice, GameData.Instance.CorporateAccount);
    }

    [Fact]
    public void EngineIsBoughtAndAnOwnEngineOfferedAndWithdrawn()
    {
        enter();
        Engine kPublic = GameData.Instance.PublicEngines[0];
        m_kLaw.onBtnNotaryClick(1);
        m_kLaw.onScrollNotaryEngine(kPublic.Name);
        Assert.Equal(kPublic.Name, m_kHelper.m_kLbNotaryHeaderEngine2.text);
        m_kLaw.onBtnNotaryEngineBuy();
        Assert.Contains(kPublic, GameData.Instance.Engines);
        // A new game starts with 275000, so the account drops by exactly the engine's price.
        Assert.Equal(275000m - kPublic.Price, GameData.Instance.CorporateAccount);

        Engine kOwn = new Engine("Blaze") { SelfDevelopment = true, State = State.Released };
        GameData.Instance.Engines.Add(kOwn);
        // The sell checks run in order: an engine chosen in the drop-down, then a price, then a
        // licence model. Item 1 of the engine drop-down picks the own engine here.
        m_kLaw.onBtnNotaryClick(2);
        m_kLaw.onBtnNotaryEngineSell(false);
        Assert.Equal("Please select an engine from the drown-down menu!", lastNote());
        m_kHelper.m_kCbxNotaryEngine.OnItemClicked(1);
        m_kLaw.onBtnNotaryEngineSell(false);
        Assert.Equal("No price selected", lastNote());
        m_kHelper.kIFNotaryPrice.text = "50000";
        m_kLaw.onBtnNotaryEngineSell(false);
        Assert.Equal("Please select a license model from the drown-down menu!", lastNote());
        m_kHelper.m_kCbxNotaryLicense.OnItemClicked(1);
        m_kLaw.onBtnNotaryEngineSell(false);
        Assert.Contains(kOwn, GameData.Instance.PublicEngines);
        Assert.Equal(50000, kOwn.Price);
        Assert.Equal(EngineLicense.Complete, kOwn.License);
        m_kHelper.m_kCbxNotaryEngine.OnItemClicked(1);
        m_kHelper.kIFNotaryPrice.text = "70000";
        m_kHelper.m_kCbxNotaryLicense.OnItemClicked(1);
        // Offering the same engine again is refused and keeps the first price of 50000.
        m_kLaw.onBtnNotaryEngineSell(false);
        Assert.Equal("You are already selling this engine!", lastNote());
        Assert.Equal(50000, kOwn.Price);

        // Passing true withdraws the offer instead of making one, and it needs a selection in the
        // engine list rather than in the drop-down.
        m_kLaw.onBtnNotaryEngineSell(true);
        Assert.Equal("Please select an engine from the list!", lastNote());
        m_kLaw.onScrollNotaryEngine("Blaze");
        m_kLaw.onBtnNotaryEngineSell(true);
        Assert.DoesNotContain(kOwn, GameData.Instance.PublicEngines);

        // After two frames and reopening the buy tab, no engine is selected, so the buy is
        // refused. The company keeps its two engines: the bought public one and its own.
        Play.Run("frames 2");
        m_kLaw.onBtnNotaryClick(1);
        m_kLaw.onBtnNotaryEngineBuy();
        Assert.Equal("Please select an engine from the list!", lastNote());
        Assert.Equal(2, GameData.Instance.Engines.Count);
    }

    [Fact]
    public void ContractsListedByTypeAndStatusAndSortedEachWay()
    {
        enter();
        Play.Run("call m_kLawDoor1 UseObject.OnMouseDown");
        // Tab 0 lists publisher and publisher-job contracts by name, ascending, and sort option 1
        // reverses them. Tab 2 lists distribution contracts in data order, and toggle 2 switches
        // to signed contracts. With tab 1, toggle 3 lists the contract under which a game was
        // published.
        List<string> asPublishing = GameData.Instance.Contracts.Where(c => c.eType == ContractType.Publisher || c.eType == ContractType.PublisherJob).Select(c => c.sContractName).OrderBy(s => s).ToList();
        Assert.Equal(asPublishing, rows("m_kLawyerContractListParent"));
        Assert.False(m_kHelper.m_kBtnLawyerOnline.activeSelf);

        m_kHelper.m_kLawyerContractSortBy.SelectItem(1);
        Play.Run("frames 1");
        Assert.Equal(asPublishing.AsEnumerable().Reverse(), rows("m_kLawyerContractListParent"));

        m_kLaw.onBtnLawyerClick(2);
        Play.Run("frames 1");
        Assert.Equal(GameData.Instance.Contracts.Where(c => c.eType == ContractType.Distribution).Select(c => c.sContractName), rows("m_kLawyerContractListParent"));

        m_kLaw.onTglLawyerContractClick(2);
        Play.Run("frames 1");
        Assert.Empty(rows("m_kLawyerContractListParent"));
        Assert.Equal("Signed contracts", m_kHelper.m_kLbLawyerHeaderContract.text);

        Game kGame = new Game("Space Race") { State = State.Published, Publisher = GameData.Instance.Contracts[0] };
        GameData.Instance.Games.Add(kGame);
        m_kLaw.onBtnLawyerClick(1);
        m_kLaw.onTglLawyerContractClick(3);
        Play.Run("frames 1");
        Assert.Equal(new[] { GameData.Instance.Contracts[0].sContractName }, rows("m_kLawyerContractListParent"));
    }

    Contract openContract(ContractType eType)
    {
        // Opens the lawyer panel through its door and selects the first contract of the given
        // type.
        Play.Run("call m_kLawDoor1 UseObject.OnMouseDown");
        Contract kContract = GameData.Instance.Contracts.First(c => c.eType == eType);
        m_kLaw.onScrollLawyerClick(kContract.sContractName);
        return kContract;
    }

    [Fact]
    public void ContractIsSignedAndRenegotiatedUntilWithdrawn()
    {
        enter();
        Contract kJob = openContract(ContractType.PublisherJob);
        // Signing this job pays its fPenalty into the account at once, giving 275000 + fPenalty.
        m_kLaw.onBtnLawyerSign();
        Assert.True(kJob.bSigned);
        Assert.Equal(275000m + (decimal)kJob.fPenalty, GameData.Instance.CorporateAccount);

        Contract kOffer = openContract(ContractType.Publisher);
        float fShare = kOffer.fShare;
        float fPurchase = kOffer.fPurchase;
        // Renegotiates until the offer is withdrawn, its quality falls to 0.25, or 200 rounds
        // pass. Across the rounds the share never falls and the purchase never rises.
        for (int i = 0; i < 200 && GameData.Instance.Contracts.Contains(kOffer) && kOffer.fQuality > 0.25f; i++)
        {
            m_kLaw.onScrollLawyerClick(kOffer.sContractName);
            m_kLaw.onBtnLawyerRenegotiate();
        }

        Assert.True(kOffer.fShare >= fShare && kOffer.fPurchase <= fPurchase);
        Assert.True(!GameData.Instance.Contracts.Contains(kOffer) || kOffer.fQuality <= 0.25f);
    }

    /// <summary>A released game of nQuality percent (full stars in nQuality / 5 of 20 aspects).</summary>
    static Game releasedGame(string sName, int nQuality, Genre eGenre = Genre.Action)
    {
        Game kGame = new Game(sName) { State = State.Released, Budget = Budget.High, Genre = eGenre };
        // nQuality / 5 aspects get 5 stars and the rest of the 20 get 0. For example, 25 gives 5
        // full and 15 empty, and 100 gives all 20 full. Integer division drops remainders, so 42
        // acts as 40.
        kGame.Stars = Enumerable.Repeat(5, nQuality / 5).Concat(Enumerable.Repeat(0, 20 - nQuality / 5)).ToArray();
        kGame.Platforms[(int)ProductPlatform.PC] = new List<int> { 1 };
        GameData.Instance.Games.Add(kGame);
        return kGame;
    }

    void submit(Contract kContract, string sGame)
    {
        // Signs the contract directly, opens the signed list, selects the contract and waits 20
        // frames before picking the game in the drop-down. A caption with no match gives index -1.
        kContract.bSigned = true;
        m_kLaw.onTglLawyerContractClick(2);
        m_kLaw.onScrollLawyerClick(kContract.sContractName);
        Play.Run("frames 20");
        ComboBox kGames = m_kHelper.m_kCbxPublishingGames;
        kGames.OnItemClicked(kGames.Items.ToList().FindIndex(i => i.Caption == sGame));
        m_kLaw.onBtnLawyerPublishGame();
    }

    [Fact]
    public void GameSubmittedToAPublisherMustMeetItsQuality()
    {
        enter();
        Contract kContract = openContract(ContractType.Publisher);
        kContract.fQuality = 0.5f;
        Game kWeak = releasedGame("Weak", 25);
        Game kGood = releasedGame("Good", 100);

        submit(kContract, "Weak");
        Assert.Equal("The quality of the game does not meet the quality requirements of the contract!", lastNote());
        Assert.Equal(State.Released, kWeak.State);

        // A game that meets the quality is published under the contract and earns money. The
        // contract is removed, and reputation shifts by the game's rating minus 0.5.
        decimal fMoney = GameData.Instance.CorporateAccount;
        float fReputation = GameData.Instance.Reputation;
        submit(kContract, "Good");
        Assert.Equal(State.Published, kGood.State);
        Assert.Same(kContract, kGood.Publisher);
        Assert.True(GameData.Instance.CorporateAccount > fMoney);
        Assert.Equal(fReputation + (kGood.calculateGameRating() - 0.5f), GameData.Instance.Reputation, 3);
        Assert.DoesNotContain(kContract, GameData.Instance.Contracts);
        Assert.Equal("Good", Tools.findGameObject<Hud>("Hud").m_kMiddleNoteTitle.text);
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(5, false)]
    [InlineData(6, true)]
    public void PoorlyRatedGameCostsReputationOutsideTheTutorial(int nMission, bool bChanges)
    {
        enter();
        // Reputation moves by rating minus 0.5 in an endless game and in mission 6, but not in
        // mission 5.
        GameData.Instance.MISSION = nMission > 0;
        GameData.Instance.MISSION_NUMBER = nMission;
        Contract kContract = openContract(ContractType.Publisher);
        kContract.fQuality = 0.3f;
        Game kGame = releasedGame("Poor", 40);
        float fReputation = GameData.Instance.Reputation;

        submit(kContract, "Poor");

        Assert.True(kGame.calculateGameRating() < 0.5f);
        Assert.Equal(bChanges ? fReputation + (kGame.calculateGameRating() - 0.5f) : fReputation, GameData.Instance.Reputation, 3);
    }

    [Fact]
    public void CommissionedWorkPaysItsConceptAndGameMilestones()
    {
        enter();
        Contract kJob = openContract(ContractType.PublisherJob);
        m_kLaw.onBtnLawyerSign();
        Play.Run("frames 20");
        // For example, with fPenalty 1000 the concept milestone pays 1500 and delivering the game
        // adds 2500 more: 4000 over the balance before the milestone.
        kJob.fQuality = 0.5f;
        Game kConcept = new Game("Star Quest") { State = State.Unvoted, Genre = kJob.eGenre };
        kConcept.Platforms[(int)ProductPlatform.PC] = new List<int> { kJob.nSystem };
        GameData.Instance.Games.Add(kConcept);

        m_kLaw.onTglLawyerContractClick(2);
        m_kLaw.onScrollLawyerClick(kJob.sContractName);
        Play.Run("frames 20");
        m_kLaw.onBtnLawyerPublishJobGame();
        // No finished game exists yet, so the game drop-down is disabled and delivering is
        // refused.
        Assert.Equal("Please select a game from the drop-down menu!", lastNote());
        Assert.False(m_kHelper.m_kCbxPublishingJobGames.Interactable);

        decimal fMoney = GameData.Instance.CorporateAccount;
        m_kHelper.m_kCbxPublishingJobMilestone.OnItemClicked(1);
        m_kLaw.onBtnLawyerPublishJobMilestone();
        Assert.Equal("Star Quest", kJob.sMilestone);
        Assert.Equal(fMoney + (decimal)(kJob.fPenalty * 1.5f), GameData.Instance.CorporateAccount);
        Assert.False(m_kHelper.m_kBtnLbLawyerSignJobMilestone.GetComponentInParent<Button>().interactable);

        kConcept.State = State.Released;
        kConcept.Budget = Budget.High;
        kConcept.Stars = new[] { 5, 5 };
        // Once the concept is released, the milestone drop-down is disabled and the game drop-down
        // offers the game.
        Play.Run("frames 40");
        Assert.False(m_kHelper.m_kCbxPublishingJobMilestone.Interactable);
        m_kHelper.m_kCbxPublishingJobGames.OnItemClicked(1);
        m_kLaw.onBtnLawyerPublishJobGame();
        Assert.Equal(State.Sold, kConcept.State);
        Assert.Equal(fMoney + (decimal)(kJob.fPenalty * 4f), GameData.Instance.CorporateAccount);
        Assert.DoesNotContain(kJob, GameData.Instance.Contracts);
        // The whole flow must log no engine errors.
        Assert.Empty(Player.Errors);
    }

    [Fact]
    public void LanguageChangeRelabelsTheOffice()
    {
        enter();
        Contract kContract = openContract(ContractType.Publisher);
        Play.Run("frames 20");
        Assert.Equal(kContract.sContractName, m_kHelper.m_kLbLawyerHeaderCompanyName.text);

        // Switching the language through the main menu's combo box blanks the selected company
        // name and retranslates the button captions.
        Play.Run("call MainMenuScripts MainMenuHelper.initializeComboxBoxes");
        Play.Run("call m_kLanguageComboBox ComboBox.OnItemClicked 1");

        Assert.Equal(string.Empty, m_kHelper.m_kLbLawyerHeaderCompanyName.text);
        Assert.Equal(Texts.Law("Publishing contracts"), m_kHelper.m_kBtnLbLawyerPublisher.text);
    }
}
