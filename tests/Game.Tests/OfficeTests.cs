/*
 * Drives the office screens of a started game. It covers the research list with its collapsible
 * groups, a technology's figures with its buy and research buttons, and a running research with
 * its cancel and completion. It also covers the staff list with sorting, details, seminar,
 * promotion and dismissal. enter starts a new game in a chosen year and caches Office and
 * OfficeGUIHelper. labels and click work on the ListButton children of a named list parent, and
 * hire adds programmers straight to GameData.Instance. Many steps need a Player.Frame, so the
 * lists rebuild before they are read.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The office: research and staff.</summary>
public class OfficeTests : GameTest
{
    Office m_kOffice;
    OfficeGUIHelper m_kHelper;

    /// <summary>A new game from January of nYear, in the office.</summary>
    void enter(int nYear = MainMenuButtonFunctions.FirstStartYear)
    {
        Play.Start();
        Play.NewGame(0, nYear);
        m_kOffice = Tools.findGameObject<Office>("Scripts");
        m_kHelper = Tools.findGameObject<OfficeGUIHelper>("Scripts");
    }

    static List<string> labels(string sParent)
    {
        // Children are read in transform order, so the compared order is the order on screen.
        return GameObject.Find(sParent).transform.Cast<Transform>().Select(t => t.GetComponent<ListButton>().m_kNameLabel.text).ToList();
    }

    static void click(string sParent, string sLabel)
    {
        // First throws if no button has the label. The frame afterwards lets the list rebuild
        // before it is read again.
        GameObject.Find(sParent).transform.Cast<Transform>().Select(t => t.GetComponent<ListButton>()).First(b => b.m_kNameLabel.text == sLabel).m_kButton.onClick.Invoke();
        Player.Frame();
    }

    [Fact]
    public void ResearchListGroupsVariantsAndOpensAGroup()
    {
        enter(2003);
        m_kOffice.onResearch();
        Player.Frame();
        // In 2003 the list holds Sprite Engine and the "3D Renderer " group, whose trailing space
        // is part of the label.
        Assert.Equal(new[] { "Sprite Engine", "3D Renderer " }, labels("m_kResearchListParent"));

        // Clicking the group opens its two variants beneath it, and a second click closes it
        // again.
        click("m_kResearchListParent", "3D Renderer ");
        Assert.Equal(new[] { "Sprite Engine", "3D Renderer ", "3D Renderer (Polygons)", "3D Renderer (Shaders)" }, labels("m_kResearchListParent"));

        click("m_kResearchListParent", "3D Renderer ");
        Assert.Equal(2, labels("m_kResearchListParent").Count);

        GameObject kShaded = new GameObject("Shaded");
        // A standalone list on a bare object checks changeBackground. Without the last flag every
        // button gets the override sprite; with the flag set to true the overrides are cleared.
        LogicalSortList kList = new LogicalSortList(new List<string> { "Sprite Engine", "Chip Tune Synth" }, kShaded.transform, s => { }, 1);
        Sprite kShade = Resources.Load<Sprite>("Textures/DeveloperOffice/developer_menu_stripe_highlighted");
        kList.changeBackground(new List<string> { "Sprite Engine", "Chip Tune Synth" }, kShade, kShade);
        Assert.All(kShaded.GetComponentsInChildren<ListButton>(), b => Assert.Same(kShade, b.m_kImage.overrideSprite));
        kList.changeBackground(new List<string> { "Sprite Engine", "Chip Tune Synth" }, kShade, kShade, true);
        Assert.All(kShaded.GetComponentsInChildren<ListButton>(), b => Assert.Null(b.m_kImage.overrideSprite));
    }

    [Fact]
    public void TechnologyShowsItsCostsDaysPriceRequirementsAndState()
    {
        enter(2003);
        m_kOffice.onResearch();
        m_kHelper.onTechList("3D Renderer (Shaders)");

        // For Shaders the price is 1.5 times the costs (54,000 to 81,000). Sprite Engine shows the
        // same ratio with 2,000 and 3,000.
        Assert.Equal("54,000 $", m_kHelper.m_kResearchCosts.text);
        Assert.Equal("90", m_kHelper.m_kResearchDays.text);
        Assert.Equal("81,000 $", m_kHelper.m_kResearchPrice.text);
        Assert.Equal("3D Renderer (Polygons)", m_kHelper.m_kResearchRequirements.text);
        Assert.Equal(new[] { "Dynamic Shadows" }, labels("m_kResearchFeaturesParent"));

        m_kHelper.onTechFeatureList("Dynamic Shadows");
        // A feature cannot be bought or researched while its technology is not owned.
        Assert.False(m_kHelper.m_kResearchBuy.interactable);
        Assert.False(m_kHelper.m_kResearchResearch.interactable);

        m_kHelper.onTechList("Sprite Engine");
        Assert.Equal("3,000 $", m_kHelper.m_kResearchPrice.text);
        decimal nMoney = GameData.Instance.CorporateAccount;
        // Buying charges the 3,000 price and marks the technology as researched. Its Parallax
        // Scrolling feature then shows the buy-price label and can be bought too.
        m_kHelper.onBuyResearch();
        Assert.Equal(nMoney - 3000m, GameData.Instance.CorporateAccount);
        Assert.Equal("Already researched!", m_kHelper.m_kResearchCostsLabel.text);
        m_kHelper.onTechFeatureList("Parallax Scrolling");
        Assert.Equal("Price to buy:", m_kHelper.m_kResearchCostsLabel.text);
        Assert.True(m_kHelper.m_kResearchBuy.interactable);
        m_kHelper.onBuyResearch();
        Assert.Contains(GameData.Instance.Researched, t => t.ID == "Graphic.1+Graphic-1" && t.Own);
        Assert.Equal("Already researched!", m_kHelper.m_kResearchCostsLabel.text);
    }

    [Fact]
    public void ResearchStartsOnlyAffordableWithItsRequirementsAndOneAtATime()
    {
        enter(2003);
        m_kOffice.onResearch();

        m_kHelper.onTechList("3D Renderer (Shaders)");
        m_kHelper.onStartResearching();
        // Shaders needs Polygons, which is not owned, so a warning is shown instead of a start.
        Assert.Equal("Required technology not researched yet!", m_kHelper.m_kResearchWarning.text);

        GameData.Instance.CorporateAccount = 100m;
        m_kHelper.onTechList("Sprite Engine");
        m_kHelper.onStartResearching();
        // Too little money only leaves a note and adds no research entry.
        Assert.Equal("You can't afford this technology!", GameData.Instance.MessageLog.Last().Split(": ", 2)[1]);
        Assert.Empty(GameData.Instance.Researched);

        GameData.Instance.CorporateAccount = 500000m;
        m_kHelper.onStartResearching();
        // A second start while Sprite Engine runs is refused. Graphic.1 stays the single entry,
        // and only its 2,000 costs were taken, not the 3,000 price.
        m_kHelper.onTechList("3D Renderer (Polygons)");
        m_kHelper.onStartResearching();
        Assert.Equal(new[] { "Graphic.1" }, GameData.Instance.Researched.Select(t => t.ID));
        Assert.Equal(500000m - 2000m, GameData.Instance.CorporateAccount);

        // One frame refreshes the running-research panel.
        Player.Frame();
        Assert.Equal("Sprite Engine", m_kHelper.m_kResearchTechName.text);
        Assert.True(m_kHelper.m_kResearchCancel.interactable);
        // Cancelling removes the entry from Researched and resets the name label.
        m_kHelper.onCancelResearch();
        Assert.Empty(GameData.Instance.Researched);
        Assert.Equal("Research a technology!", m_kHelper.m_kResearchTechName.text);
    }

    [Fact]
    public void ResearchEndsAfterItsDays()
    {
        enter();
        m_kOffice.onResearch();
        m_kHelper.onTechList("Sprite Engine");
        m_kHelper.onStartResearching();
        Assert.False(m_kHelper.m_kResearchResearch.interactable);

        // Forty-one days finish Sprite Engine, which becomes owned, and the panel clears.
        Play.Days(41);

        Assert.True(GameData.Instance.Researched.Single().Own);
        Assert.Equal("Research a technology!", m_kHelper.m_kResearchTechName.text);
        m_kHelper.onTechList("Sprite Engine");
        Assert.Equal("Already researched!", m_kHelper.m_kResearchCostsLabel.text);

        m_kHelper.onTechFeatureList("Parallax Scrolling");
        // A feature of a technology the player researched shows 2,150 as its costs, and buying
        // charges exactly that.
        Assert.Equal("2,150 $", m_kHelper.m_kResearchCosts.text);
        decimal nMoney = GameData.Instance.CorporateAccount;
        m_kHelper.onBuyResearch();
        Assert.Equal(nMoney - 2150m, GameData.Instance.CorporateAccount);
    }

    static Programmer hire(string sName, int nAge, int nQuality, int nSpeed, EmployeeContract eContract = EmployeeContract.Employee)
    {
        // The wage is 1000 plus 100 per quality point, so quality 2 gives 1200.
        Programmer kProgrammer = new Programmer(sName, nAge, EmployeePosition.Junior, eContract, 1000 + nQuality * 100, nQuality, nSpeed);
        GameData.Instance.Programmers.Add(kProgrammer);
        return kProgrammer;
    }

    [Fact]
    public void StaffListIsSortedByEachField()
    {
        enter();
        hire("Ann Zorn", 40, 2, 5);
        hire("Ben Adler", 25, 4, 1);
        hire("Cem Moser", 33, 3, 3);
        m_kOffice.onStaff();
        Player.Frame();
        // Labels read as name, " - ", then position, so only the name part is compared.
        Assert.Equal(new[] { "Ben Adler", "Cem Moser", "Ann Zorn" }, labels("m_kEmployeeListParent").Select(s => s.Split(" - ")[0]));

        // Sort option 5 gives Ann, Cem, Ben, and option 12 restores the first order. The result is
        // read from the scroll list's own employee array.
        m_kHelper.m_CbxEmployeeSortBy.SelectItem(5);
        Player.Frame();
        Assert.Equal(new[] { "Ann Zorn", "Cem Moser", "Ben Adler" }, m_kOffice.m_kScrollList.m_akEmployees.Select(e => e.Name));
        m_kHelper.m_CbxEmployeeSortBy.SelectItem(12);
        Assert.Equal(new[] { "Ben Adler", "Cem Moser", "Ann Zorn" }, m_kOffice.m_kScrollList.m_akEmployees.Select(e => e.Name));
    }

    [Fact]
    public void EmployeeDetailsShowStarsSatisfactionProjectAndSeminarDays()
    {
        enter();
        Programmer kAnn = hire("Ann Zorn", 40, 2, 5);
        kAnn.Happiness = 0.8f;
        m_kOffice.onStaff();
        Player.Frame();
        click("m_kEmployeeListParent", "Ann Zorn - " + Texts.Misc("1"));

        Assert.Equal("Ann Zorn", m_kHelper.m_akEmployeeTexts[0].text);
        Assert.Equal(Texts.Misc("1") + " " + Texts.University("Programmer"), m_kHelper.m_akEmployeeTexts[2].text);
        // Quality 2 fills stars 0 and 1 in gold, so star 2 is grey.
        Assert.Equal("Textures/Employees/star_gold", m_kHelper.m_akQualityImages[1].sprite.name);
        Assert.Equal("Textures/Employees/star_grey", m_kHelper.m_akQualityImages[2].sprite.name);
        Assert.Equal(0.8f, m_kHelper.m_kHappiness.fillAmount);

        m_kHelper.onEducateEmployee();
        // The seminar starts at once: 30 days are shown, the button is disabled, and SeminarCosts
        // is taken from the 275000 of a new game.
        Assert.Equal(Texts.Misc("30") + "\n\n30" + Texts.Misc("39"), m_kHelper.m_akEmployeeTexts[5].text);
        Assert.False(m_kHelper.m_kEducateEmployee.interactable);
        Assert.Equal(275000m - OfficeGUIHelper.SeminarCosts, GameData.Instance.CorporateAccount);

        // After 31 days the seminar list is empty, quality has risen from 2 to 3, and the employee
        // is free again.
        Play.Days(31);
        Assert.Equal(3, kAnn.Quality);
        Assert.Empty(GameData.Instance.Seminar);
        Assert.False(kAnn.InProject);
    }

    [Fact]
    public void FreelancerIsHiredEmployeePromotedAndDismissed()
    {
        enter();
        Programmer kAnn = hire("Ann Zorn", 40, 2, 5, EmployeeContract.Freelancer);
        m_kOffice.onStaff();
        Player.Frame();
        click("m_kEmployeeListParent", "Ann Zorn - " + Texts.Misc("1"));
        // For a freelancer, the promote button first offers the contract change.
        Assert.Equal(Texts.Misc("18"), m_kHelper.m_kPromoteButtonText.text);

        m_kHelper.onPromoteEmployee();
        Assert.Equal(EmployeeContract.Employee, kAnn.Contract);
        Assert.Equal(Texts.Office("Promote"), m_kHelper.m_kPromoteButtonText.text);
        m_kHelper.onPromoteEmployee();
        Assert.Equal(EmployeePosition.Intermediate, kAnn.Position);
        // The second press raises the position and the wage, from 1200 to 1320, a 10 % rise.
        Assert.Equal(1320, kAnn.Wage);

        m_kHelper.onDismissEmployee();
        // A frame lets the staff list rebuild, after which it has no buttons.
        Player.Frame();
        Assert.Empty(GameData.Instance.Programmers);
        Assert.Empty(labels("m_kEmployeeListParent"));
    }
}
