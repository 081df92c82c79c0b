/*
 * Tests of the university screen. Each test calls enter, which starts a fresh game through Play,
 * loads the University scene and finds its two components. The test then drives University's
 * handlers (applicants, hiring, magazine, games, technologies) and reads the text, sprites and
 * objects that UniversityGuiHelper shows. releaseProducts puts a box and a published game into
 * GameData before the games list is opened. GameTest's Dispose then asserts that no errors were
 * logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The university: applicants, the magazine and game reviews.</summary>
public class UniversityTests : GameTest
{
    /// <summary>
    /// Set by enter; both this and m_kHelper are found on the same object, named "University".
    /// </summary>
    University m_kUniversity;
    UniversityGuiHelper m_kHelper;

    /// <summary>
    /// Must run first in every test: Play.Start clears GameData, deletes saved files and seeds
    /// Random with 7, so applicants and rivals repeat across runs. A later nYear makes NewGame
    /// write startData.gt2s first.
    /// </summary>
    void enter(int nYear = MainMenuButtonFunctions.FirstStartYear)
    {
        Play.Start();
        Play.NewGame(0, nYear);
        Play.Run("load University");
        m_kUniversity = Tools.findGameObject<University>("University");
        m_kHelper = Tools.findGameObject<UniversityGuiHelper>("University");
    }

    [Theory]
    [InlineData(0, "Programmer")]
    [InlineData(1, "Graphics Artist")]
    [InlineData(2, "Sound Designer")]
    public void BoardShowsTheFirstSixApplicantsOfARole(int nRole, string sHeadline)
    {
        enter();
        // The array is indexed by nRole, so 0 gives programmers, 1 graphics artists and 2 sound
        // designers, matching the InlineData rows.
        List<Employee> akApplicants = new[] { GameData.Instance.AvailableProgrammer, GameData.Instance.AvailableGraphicArtists, GameData.Instance.AvailableSoundDesigner }[nRole];

        m_kUniversity.onApplicants(nRole);

        Assert.Equal(sHeadline, m_kHelper.m_kHeadline.text);
        // This is a sequence comparison, so the board must list exactly as many names as the role
        // has applicants, in the same order.
        Assert.Equal(akApplicants.Select(e => e.Name), m_kHelper.akEmployeeNodes.Select(n => n.Name.text));
        // The position line is the Misc text keyed by the numeric Position value, then a space and
        // the headline.
        Assert.Equal(Texts.Misc(((int)akApplicants[0].Position).ToString()) + " " + sHeadline, m_kHelper.akEmployeeNodes[0].Position.text);
        // Counts only gold star sprites, which must equal the applicant's Quality.
        Assert.Equal(akApplicants[0].Quality, m_kHelper.akEmployeeNodes[0].QualityStars.Count(s => s.sprite.name == "Textures/Employees/star_gold"));
    }

    [Fact]
    public void HiredApplicantJoinsTheStaffAndLeavesTheBoard()
    {
        enter();
        m_kUniversity.onApplicants(1);
        // Taken before hiring, because onHire removes the applicant from the available list.
        Employee kFirst = GameData.Instance.AvailableGraphicArtists[0];

        m_kUniversity.onHire(0);

        Assert.Contains(kFirst, GameData.Instance.GraphicArtists);
        Assert.Equal(5, GameData.Instance.AvailableGraphicArtists.Count);
        // Six applicants become five, so the sixth node is hidden, not removed.
        Assert.False(m_kHelper.akEmployeeNodes[5].gameObject.activeSelf);
        Assert.NotEqual(kFirst.Name, m_kHelper.akEmployeeNodes[0].Name.text);
    }

    [Fact]
    public void MagazineShowsGenrePopularityWithItsTrendAndAGenresDetails()
    {
        // A 1994 start relies on the startData.gt2s that NewGame writes.
        enter(1994);
        m_kUniversity.onMagazine();
        Player.Frames(150);

        MagazineEntry kAction = m_kHelper.kGenreEntries[0];
        Assert.Equal("Action", kAction.kTitle.text);
        // Precision 1 rounds both values to one decimal, so 0.75 becomes 0.8 and fill amounts from
        // about 0.75 to 0.85 pass.
        Assert.Equal(0.75f, kAction.kProgress.fillAmount, 1);
        Assert.Equal("Textures/_HelperGraphics/TrendUp", kAction.kTrend.sprite.name);
        Assert.Equal("Textures/_HelperGraphics/TrendDown", m_kHelper.kGenreEntries[1].kTrend.sprite.name);
        Assert.Equal(1f, kAction.kTrend.color.a, 1);

        // Index 8 is Puzzle; getGenreDesc takes the index as a string.
        m_kHelper.initializeGenreDetails(8);
        Assert.Equal("Puzzle", m_kHelper.m_kLbDetailGenreHeader.text);
        Assert.Equal(m_kHelper.getGenreDesc("8"), m_kHelper.m_kLbDetailGenreDesc.text);
        Assert.NotEmpty(m_kHelper.m_kLbDetailGenreDesc.text);
    }

    [Fact]
    public void PlatformsShowTheirPopularityOfThisYearAndItsTrend()
    {
        enter(1992);
        m_kUniversity.onMagazine();
        Player.Frames(150);

        // Titles are trimmed, and Single fails unless exactly one entry has that title.
        MagazineEntry kKestrel = m_kHelper.kPlatforms.GetComponentsInChildren<MagazineEntry>().Single(e => e.kTitle.text.Trim() == "Kestrel PC");
        Assert.Equal(0.75f, kKestrel.kProgress.fillAmount, 1);
        Assert.Equal("Textures/_HelperGraphics/TrendUp", kKestrel.kTrend.sprite.name);
        MagazineEntry kVortex = m_kHelper.kPlatforms.GetComponentsInChildren<MagazineEntry>().Single(e => e.kTitle.text.Trim() == "Vortex 16");
        Assert.Equal(0.85f, kVortex.kProgress.fillAmount, 1);
        Assert.Equal("Textures/_HelperGraphics/TrendMiddle", kVortex.kTrend.sprite.name);
    }

    /// <summary>A released box of two games, a published game and the rivals' games.</summary>
    (Box, Game) releaseProducts()
    {
        // Stars of 5 and 5 show as "% 100", and PublishingDate becomes the 1987 release year
        // checked in the technologies test. The Distribution box is added as well, but only one
        // box row (0-0) is expected.
        NewTechnologyData kTechnology = Play.GameManager.Technology;
        Game kGame = new Game("Space Race") { State = State.Published, Genre = Genre.Racing, Budget = Budget.High, Resolution = 2, Languages = 3, Stars = new[] { 5, 5 },
            Publisher = new Contract { nSystem = -1 }, PublishingDate = new DateTime(1987, 1, 1) };
        // Platforms is indexed by ProductPlatform; only the PC slot gets a list.
        kGame.Platforms[(int)ProductPlatform.PC] = new List<int> { 1 };
        // Two graphic technology IDs are added, but the Graphic feedback list is expected to show
        // only one row, Sprite Engine.
        kGame.Technologies.Add(kTechnology.getTechnologyDataByID("Graphic.1"));
        kGame.Technologies.Add(kTechnology.getTechnologyDataByID("Graphic-1"));
        GameData.Instance.Games.Add(kGame);
        // The title keeps the name up to the parenthesis, trailing space included ("Double Pack
        // "), and the system shows what is inside it.
        Box kBox = new Box { sBoxName = "Double Pack (Kestrel PC)", eState = ProductionState.Marketing, bRelease = true, nReleaseYear = 1990 };
        kBox.akIncludedProducts.Add(new Game("One") { Genre = Genre.Action });
        kBox.akIncludedProducts.Add(new Game("Two") { Genre = Genre.Puzzle });
        GameData.Instance.Boxes.Add(kBox);
        GameData.Instance.Boxes.Add(new Box { sBoxName = "Unreleased (Kestrel PC)", eState = ProductionState.Distribution, bRelease = true });
        return (kBox, kGame);
    }

    [Fact]
    public void ReleasedProductsAreListedAndReviewedWithTheirSellingPoints()
    {
        enter();
        releaseProducts();
        m_kUniversity.onGames();
        Player.Frame();

        List<string> asRows = m_kHelper.m_kReleasedGamesParent.Cast<Transform>().Select(t => t.name).ToList();
        // Row names are group-index: 0 for boxes, 1 for own games and 2 for rival games.
        Assert.Equal(new[] { "0-0", "1-0", "2-0", "2-1", "2-2", "2-3" }, asRows);
        Assert.Equal("Double Pack ", m_kHelper.m_kLbGameTitle.text);
        Assert.Equal("Kestrel PC", m_kHelper.m_kLbGameSystemContent.text);
        // The box holds an Action game and a Puzzle game, so its genre reads "Various".
        Assert.Equal(Texts.University("Various"), m_kHelper.m_kLbGameGenreContent.text);
        Assert.Equal(Texts.University("No unique selling points!"), m_kHelper.m_akLbGameFeatures[0].text);

        m_kHelper.onGame("1-0");
        Assert.Equal("Space Race", m_kHelper.m_kLbGameTitle.text);
        Assert.Equal("Acme Games", m_kHelper.m_kLbGameCompanyName.text);
        Assert.Equal("Kestrel PC", m_kHelper.m_kLbGameSystemContent.text);
        Assert.Equal("% 100", m_kHelper.m_kLbGameQualityContent.text);
        // Resolution 2 gives "High resolution" and Languages 3 gives the multilingual line; the
        // third slot is empty and its parent is hidden.
        Assert.Equal(new[] { "High resolution", "Multilingual: 3 languages", "" }, m_kHelper.m_akLbGameFeatures.Take(3).Select(t => t.text));
        Assert.True(m_kHelper.m_akLbGameFeatures[1].transform.parent.gameObject.activeSelf);
        Assert.False(m_kHelper.m_akLbGameFeatures[2].transform.parent.gameObject.activeSelf);

        EnemyProduct kRival = GameData.Instance.EnemyGames[2];
        m_kHelper.onGame("2-2");
        Assert.Equal(kRival.Name, m_kHelper.m_kLbGameTitle.text);
        // The score is the rating times 100, truncated; for example, 0.876 shows as "87".
        Assert.Equal(((int)(kRival.calculateGameRating() * 100f)).ToString(), m_kHelper.m_kLbGameTotalScore.text);
        Assert.False(m_kHelper.m_kBtnTechInfo.interactable);
    }

    [Fact]
    public void TechnologyFeedbackIsShownByCategory()
    {
        enter();
        releaseProducts();
        m_kUniversity.onGames();
        // Space Race must be selected before the technology categories are opened.
        m_kHelper.onGame("1-0");

        m_kUniversity.onTechnologies((int)FeatureTechnology.Graphic);
        Player.Frame();
        FeedbackListEntry[] akRows = m_kHelper.m_kFeedbackListParent.GetComponentsInChildren<FeedbackListEntry>();
        Assert.Equal(new[] { "Sprite Engine" }, akRows.Select(r => r.kLbName.text));
        Assert.Equal("Textures/Buttons/ThumbUp", akRows[0].kImgThumb2.sprite.name);
        Assert.Null(akRows[0].kImgThumb3.sprite);
        Assert.Equal("1987", m_kHelper.m_kLbReleaseYear.text);

        m_kUniversity.onTechnologies((int)FeatureTechnology.Sound);
        Player.Frame();
        // The game has no sound technology, so the Sound category has no rows.
        Assert.Empty(m_kHelper.m_kFeedbackListParent.GetComponentsInChildren<FeedbackListEntry>());

        m_kHelper.onGame("2-0");
        // Selecting a rival game closes the technologies panel.
        Assert.False(m_kUniversity.m_kPanelTechnologies.activeSelf);
    }
}
