/*
 * Checks model calculations without a running scene: production days from ProjectTime for games
 * and engines, and binary save round trips of contracts and boxes. It also covers the quality,
 * bug, multiplayer and licence figures of a box built from two games, and the bought, buyable or
 * locked state of home item markers. The constructor resets Player, fixes the working settings
 * that feed the day counts and clears the game list. xUnit builds a new instance for each test, so
 * every test starts from that state. The helpers build identical programmers and one fixed game,
 * so only one input changes at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

/// <summary>The model's jobs: production-day estimates, the save forms of boxes and contracts, home item markers.</summary>
public class ModelTests
{
    public ModelTests()
    {
        Player.Reset();
        // WorkingType 1, 8 hours and 10 holidays: a work multiplier of 1.05.
        GameData.Instance.WorkingType = 1;
        GameData.Instance.WorkingHours = 8;
        GameData.Instance.Holidays = 10;
        GameData.Instance.Games = new List<Game>();
    }

    static NewTechnology technology(string sID, FeatureTechnology eType)
    {
        // Every technology shares one fixed data row, so only the ID and the type tell two of them
        // apart.
        return new NewTechnology(new[] { sID, "1990", "40", "10000", "100", "2000", "1990:50,1995:95", "50", "30", "20", "", "" }, eType, false);
    }

    static List<Programmer> programmers(int nCount)
    {
        // Identical junior employees, so production time depends on the count alone.
        List<Programmer> akProgrammers = new List<Programmer>();
        for (int i = 0; i < nCount; i++)
            akProgrammers.Add(new Programmer("Ann Lee", 30, EmployeePosition.Junior, EmployeeContract.Employee, 1000, 3, 3));
        return akProgrammers;
    }

    /// <summary>10 stars, resolution 2, 3 languages, one system, one technology; minimum staff 2, 1, 1.</summary>
    static Game game(Budget eBudget)
    {
        Game kGame = new Game("Space Race") { Budget = eBudget, Stars = new[] { 4, 6 }, Resolution = 2, Languages = 3, BetaTest = 10 };
        // The PC slot holds a list with one system, which is the single system named in the
        // summary below.
        kGame.Platforms[(int)ProductPlatform.PC] = new List<int> { 1 };
        kGame.Technologies.Add(technology("Graphic.1", FeatureTechnology.Graphic));
        kGame.MinProgrammer = 2;
        kGame.MinGraphicArtists = 1;
        kGame.MinSoundDesigner = 1;
        return kGame;
    }

    [Fact]
    public void GameProductionDaysByDiscipline()
    {
        Game kGame = game(Budget.Middle);
        List<GraphicArtist> akNoArtists = new List<GraphicArtist>();
        List<SoundDesigner> akOneSound = new List<SoundDesigner> { new SoundDesigner("Bo Kim", 40, EmployeePosition.Expert, EmployeeContract.Freelancer, 900, 2, 2) };

        // Platform time (70 + 40 + 21) * 1.5 + 30 = 226.5; technology 40 days over shares 150/30/20.
        Assert.Equal(269.325f, ProjectTime.calculate_ProductionDays(kGame, programmers(4), akNoArtists, akOneSound, 1), 3);
        // With no programmers the programming time grows from 269.325 to 363.825, which is 94.5
        // days more.
        Assert.Equal(363.825f, ProjectTime.calculate_ProductionDays(kGame, programmers(0), akNoArtists, akOneSound, 1), 3);
        Assert.Equal(244.125f, ProjectTime.calculate_ProductionDays(kGame, programmers(4), akNoArtists, akOneSound, 2), 3);
        // Disciplines 2 and 3 give 244.125 and 242.025, both under 269.325, so programming sets
        // the total below: 269.325 + BetaTest 10 = 279.325.
        Assert.Equal(242.025f, ProjectTime.calculate_ProductionDays(kGame, programmers(4), akNoArtists, akOneSound, 3), 3);
        // The whole: the longest discipline plus the beta test.
        Assert.Equal(279.325f, ProjectTime.calculate_ProductionDays(kGame, programmers(4), akNoArtists, akOneSound), 3);
    }

    [Theory]
    [InlineData(Budget.Low, 210.55f)]
    [InlineData(Budget.Middle, 279.325f)]
    [InlineData(Budget.High, 313.7125f)]
    public void GameProductionDaysByBudget(Budget eBudget, float fDays)
    {
        // Middle matches the total above. Low and High give 210.55 and 313.7125 with the same
        // team.
        Assert.Equal(fDays, ProjectTime.calculate_ProductionDays(game(eBudget), programmers(4), new List<GraphicArtist>(), new List<SoundDesigner>()), 3);
    }

    [Fact]
    public void EngineProductionDaysWeighTechnologiesAndHaveNoBeta()
    {
        // Engines have no beta test, so the 75.6 below is discipline time alone.
        Engine kEngine = new Engine("Blaze") { MinProgrammer = 2, MinGraphicArtists = 1, MinSoundDesigner = 1 };
        kEngine.Technologies.Add(technology("Graphic.1", FeatureTechnology.Graphic));

        // Shares 175/45/30, 60 technology days, 30 days of platform time.
        Assert.Equal(75.6f, ProjectTime.calculate_ProductionDays(kEngine, programmers(4), new List<GraphicArtist>(), new List<SoundDesigner>()), 3);
    }

    static T roundTrip<T>(T kSave)
    {
        // Position is reset to 0 because Deserialize reads from the current position, which after
        // Serialize is the end of the stream.
        BinaryFormatter kFormatter = new BinaryFormatter();
        using (MemoryStream kStream = new MemoryStream())
        {
            kFormatter.Serialize(kStream, kSave);
            kStream.Position = 0;
            return (T)kFormatter.Deserialize(kStream);
        }
    }

    [Fact]
    public void BoxAndContractSurviveASave()
    {
        Game kGame = game(Budget.High);
        // The game is registered in GameData.Instance.Games. The Assert.Same below expects the
        // load to return that very instance rather than a copy.
        GameData.Instance.Games.Add(kGame);
        Company kPublisher = new Company("Megasoft", 0.4f, false);
        Box kBox = new Box { sBoxName = "Space Race (PC)", nSold = 1200, fPriceToSell = 29.9f, eState = ProductionState.Marketing, bRelease = true };
        kBox.akIncludedProducts.Add(kGame);
        kBox.SalesTrend.Add(300);
        kBox.kDistributor = new Contract { sContractName = "Shelf deal", kCompany = kPublisher, eType = ContractType.Distribution, fShare = 0.2f };
        Contract kContract = new Contract { sContractName = "Big deal", kCompany = kPublisher, eType = ContractType.Publisher, nSystem = -1, fQuality = 0.6f, bSigned = true, kBoxes = kBox, kGames = kGame };

        Contract kLoaded = new Contract(roundTrip(new SaveData_Contract(kContract)));

        Assert.Equal("Big deal", kLoaded.sContractName);
        Assert.Equal(ContractType.Publisher, kLoaded.eType);
        Assert.Equal(0.6f, kLoaded.fQuality);
        Assert.True(kLoaded.bSigned);
        Assert.Equal("Megasoft", kLoaded.kCompany.LongName);
        Assert.Same(kGame, kLoaded.kGames);
        Assert.Equal("Space Race (PC)", kLoaded.kBoxes.sBoxName);
        Assert.Equal(1200, kLoaded.kBoxes.nSold);
        Assert.Equal(ProductionState.Marketing, kLoaded.kBoxes.eState);
        Assert.Equal(new List<int> { 300 }, kLoaded.kBoxes.SalesTrend);
        // The box's included products come back as equal data, checked by name and stars, not as
        // the same instance.
        Assert.Equal("Space Race", kLoaded.kBoxes.akIncludedProducts[0].Name);
        Assert.Equal(kGame.Stars, kLoaded.kBoxes.akIncludedProducts[0].Stars);
        Assert.Equal("Shelf deal", kLoaded.kBoxes.kDistributor.sContractName);

        // No box, no game ("NONE"), no distributor: each comes back empty.
        Contract kBare = new Contract(roundTrip(new SaveData_Contract(new Contract { sContractName = "Offer" })));
        Assert.Null(kBare.kBoxes);
        Assert.Null(kBare.kGames);
        Assert.Null(new Box(roundTrip(new SaveData_Box(new Box { sBoxName = "Solo (PC)" }))).kDistributor);
    }

    [Fact]
    public void BoxRatesByItsGames()
    {
        Game kPlain = game(Budget.High);
        Game kOnline = game(Budget.High);
        kOnline.Bugs = 20;
        kOnline.Technologies.Add(technology("Multiplayer.1", FeatureTechnology.Multiplayer));
        kOnline.License = new License { sName = "Star Saga" };
        // fRandomQuality adds 5 on top of the games' quality.
        Box kBox = new Box { fRandomQuality = 5 };
        kBox.akIncludedProducts.Add(kPlain);
        kBox.akIncludedProducts.Add(kOnline);

        // 10 of 10 stars at High: 100 %; with 20 % bugs 80 %.
        Assert.Equal(100f, kPlain.calculateGameQuality(), 3);
        Assert.Equal(80f, kOnline.calculateGameQuality(), 3);
        // The rating follows quality: the buggier game must rate lower.
        Assert.True(kOnline.calculateGameRating() < kPlain.calculateGameRating());
        // 95 fits the mean of 100 and 80 plus fRandomQuality 5, and 10 bugs is the mean of 0 and
        // 20.
        Assert.Equal(95f, kBox.calculateGameQuality(), 3);
        Assert.Equal(10f, kBox.getBugs(), 3);
        Assert.True(kBox.getMultiplayer());
        Assert.False(kPlain.getMultiplayer());
        // The box takes multiplayer and licence from its games. kOnline supplies both; kPlain
        // alone has neither and reports "NONE".
        Assert.Equal("Star Saga", kBox.getLicense());
        Assert.Equal("NONE", kPlain.getLicense());
    }

    [Fact]
    public void HomeItemShowsBoughtBuyableOrLocked()
    {
        GameData.Instance.HomeItems = new List<HomeItem>
        {
            new HomeItem(HomeAccessoires.Couch, 1, true),
            new HomeItem(HomeAccessoires.Couch, 2, false),
            new HomeItem(HomeAccessoires.Couch, 3, false),
        };
        // The markers are built directly on new GameObjects. Check then sets their images from the
        // HomeItems list above.
        ObjectStatus[] akMarkers = new ObjectStatus[3];
        for (int i = 0; i < 3; i++)
        {
            akMarkers[i] = new GameObject("Couch" + (i + 1)).AddComponent<ObjectStatus>();
            akMarkers[i].eItemType = HomeAccessoires.Couch;
            akMarkers[i].nID = i + 1;
            akMarkers[i].Check();
        }

        // Couch 1 shows bought and couch 2 shows neither image, so it is buyable. Couch 3, two
        // steps past the bought one, is locked.
        Assert.True(akMarkers[0].kImgBought.gameObject.activeSelf);
        Assert.False(akMarkers[0].kImgLocked.gameObject.activeSelf);
        Assert.False(akMarkers[1].kImgBought.gameObject.activeSelf);
        Assert.False(akMarkers[1].kImgLocked.gameObject.activeSelf);
        Assert.True(akMarkers[2].kImgLocked.gameObject.activeSelf);
    }
}
