/*
 * Tests the developer office by calling its button handlers directly and running the simulated
 * player a frame at a time, then checking game data, UI text and list rows. Each test starts with
 * enter(), which builds a new game with two programmers, one artist and one project, then loads
 * the office scene and grabs the office script and its GUI helper. Most tests then open the
 * projects panel and click the project row before assigning staff. Cases that depend on time loop
 * Player.Frame until the timeline reaches a date or the game reaches a state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The developer office: staffing projects and the project timeline.</summary>
public class DeveloperOfficeTests : GameTest
{
    /// <summary>
    /// Set again by each call to enter, so a test that skips enter would use nulls.
    /// </summary>
    DeveloperOffice m_kOffice;
    DeveloperOfficeGuiHelper m_kHelper;
    Game m_kGame;

    /// <summary>A new game (from nYear) with two programmers, an artist and a game to make, in the developer office.</summary>
    void enter(int nYear = MainMenuButtonFunctions.FirstStartYear)
    {
        // Staff and the game are added after NewGame and before the scene loads, so they are in
        // the game data when the office first fills its lists.
        Play.Start();
        Play.NewGame(0, nYear);
        GameData.Instance.Programmers.Add(new Programmer("Ann Zorn", 30, EmployeePosition.Junior, EmployeeContract.Employee, 1000, 3, 3) { Happiness = 0.5f });
        GameData.Instance.Programmers.Add(new Programmer("Ben Adler", 30, EmployeePosition.Junior, EmployeeContract.Employee, 1000, 3, 3) { Happiness = 0.5f });
        GameData.Instance.GraphicArtists.Add(new GraphicArtist("Cem Moser", 30, EmployeePosition.Junior, EmployeeContract.Employee, 1000, 3, 3));
        // MinProgrammer and MaxProgrammer show up as the "n  /  20" counter, and BetaTest is the
        // number of days before the end of production at which the beta starts.
        m_kGame = new Game("Space Race") { Stars = new[] { 2, 2 }, BetaTest = 10, MinProgrammer = 1, MaxProgrammer = 20, MaxGraphicArtists = 5 };
        GameData.Instance.Games.Add(m_kGame);
        Play.Run("load DeveloperOffice");
        m_kOffice = Tools.findGameObject<DeveloperOffice>("Scripts");
        m_kHelper = Tools.findGameObject<DeveloperOfficeGuiHelper>("DeveloperOfficeGuiHelper");
    }

    /// <summary>
    /// Names of the direct children of the named object, in child order; the Transform enumerator
    /// walks a copy of the child list.
    /// </summary>
    static List<string> rows(string sParent)
    {
        return GameObject.Find(sParent).transform.Cast<Transform>().Select(t => t.name).ToList();
    }

    /// <summary>
    /// Invokes the row's button as a user click would, then runs one frame so the lists and texts
    /// redraw; a row index past the last child throws.
    /// </summary>
    static void click(string sParent, int nRow)
    {
        GameObject.Find(sParent).transform.GetChild(nRow).GetComponent<ListButton>().m_kButton.onClick.Invoke();
        Player.Frame();
    }

    /// <summary>The game started from the open panel, with all programmers and artists.</summary>
    void startProject()
    {
        // Programmers are the first role shown; changeScrollListEmployees(1) switches to artists,
        // so both roles end up on the project before it starts.
        m_kOffice.onShowProjectsPanel();
        click("m_kProjectListParent", 0);
        m_kOffice.onAssignAllToProject();
        m_kOffice.changeScrollListEmployees(1);
        m_kOffice.onAssignAllToProject();
        m_kOffice.onStartProject();
    }

    static string lastNote()
    {
        // Log entries read "prefix: text"; splitting into at most two parts keeps any later ": "
        // inside the note.
        return GameData.Instance.MessageLog.Last().Split(": ", 2)[1];
    }

    [Fact]
    public void ProjectPanelShowsProjectsAndFreeStaffByRole()
    {
        enter();
        Assert.Equal("Dev-Music", Play.GameManager.m_sActiveMusic);

        m_kOffice.onShowProjectsPanel();
        Player.Frame();
        Assert.Equal(new[] { "Space Race" }, rows("m_kProjectListParent"));
        Assert.Equal(new[] { "Ann Zorn", "Ben Adler" }, rows("m_kParentPanel"));
        Assert.Equal("Ann Zorn", m_kHelper.m_kEmployeeName.text);
        Assert.Equal("Assign to project", m_kOffice.m_kAssingToProjectButton.GetComponentInChildren<Text>().text);

        // Moving one role on shows only artists and disables the artist button, as that role is
        // now the chosen one.
        m_kOffice.changeScrollListEmployees(1);
        Player.Frame();
        Assert.Equal(new[] { "Cem Moser" }, rows("m_kParentPanel"));
        Assert.False(m_kOffice.m_kGraphicArtistsButton.interactable);

        // The in-project view starts empty because nobody has been assigned yet.
        m_kOffice.onEmployeesInProject();
        Player.Frame();
        Assert.Empty(rows("m_kParentPanel"));
        Assert.Equal("Remove all from project", m_kOffice.m_kAssingAllToProjectButton.GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void SecondClickAssignsAnEmployeeAndRemovesItAgain()
    {
        enter();
        m_kOffice.onShowProjectsPanel();
        Player.Frame();
        click("m_kProjectListParent", 0);
        Programmer kAnn = GameData.Instance.Programmers[0];

        // The first click only picks the employee for the detail panel; the second assigns,
        // raising happiness from 0.5 to 0.6 and moving the row out of the free list.
        click("m_kParentPanel", 0);
        click("m_kParentPanel", 0);
        Assert.True(kAnn.InProject);
        Assert.Equal("Space Race", kAnn.AssignedProject);
        // The third argument is a precision of 3 decimal places for the float comparison.
        Assert.Equal(0.6f, kAnn.Happiness, 3);
        Assert.Equal(new[] { "Ben Adler" }, rows("m_kParentPanel"));
        Assert.Equal("1  /  20", m_kHelper.m_kProgrammerInt.text);

        m_kOffice.onEmployeesInProject();
        Player.Frame();
        // In the in-project view the same two clicks remove the employee again, clearing the
        // project name and the game's list.
        click("m_kParentPanel", 0);
        click("m_kParentPanel", 0);
        Assert.False(kAnn.InProject);
        Assert.Equal(string.Empty, kAnn.AssignedProject);
        Assert.Empty(m_kGame.Programmers);
    }

    [Fact]
    public void AllOfARoleAreAssignedAndRemoved()
    {
        enter();
        m_kOffice.onShowProjectsPanel();
        click("m_kProjectListParent", 0);

        m_kOffice.onAssignAllToProject();
        Assert.Equal(2, m_kGame.Programmers.Count);
        Assert.All(GameData.Instance.Programmers, p => Assert.Equal(0.6f, p.Happiness, 3));
        Assert.All(GameData.Instance.Programmers, p => Assert.Equal("Space Race", p.AssignedProject));

        m_kOffice.showEmployeesInProject();
        Player.Frame();
        Assert.Equal(new[] { "Ann Zorn", "Ben Adler" }, rows("m_kParentPanel"));

        // Switching to the in-project view turns the all button into "remove all", so the same
        // handler now takes everyone off.
        m_kOffice.onEmployeesInProject();
        m_kOffice.onAssignAllToProject();
        Assert.Empty(m_kGame.Programmers);
        Assert.All(GameData.Instance.Programmers, p => Assert.False(p.InProject));
    }

    [Fact]
    public void ProjectStartsOnlyWithEnoughStaff()
    {
        enter();
        m_kOffice.onShowProjectsPanel();
        click("m_kProjectListParent", 0);

        // With no one assigned the start is refused with a note, and the game stays unvoted.
        m_kOffice.onStartProject();
        Assert.Equal("You have not selected enough developers!", lastNote());
        Assert.Equal(State.Unvoted, m_kGame.State);

        m_kOffice.onAssignAllToProject();
        m_kOffice.changeScrollListEmployees(1);
        m_kOffice.onAssignAllToProject();
        m_kOffice.onStartProject();
        Assert.Equal(State.Production, m_kGame.State);
        Assert.Equal(Timeline.Instance.Time, m_kGame.StartProductionDate);
        Assert.False(m_kOffice.kBtnProject_Start.interactable);
        Player.Frame();
        // The end date on the row is the start date plus productionDays, written as
        // day.month.year.
        Assert.Equal(m_kGame.StartProductionDate.AddDays(m_kGame.productionDays()).ToString("dd.MM.yyyy"),
            GameObject.Find("m_kProjectListParent/Space Race").GetComponent<ProjectListButton>().m_kEndDate.text);
    }

    [Fact]
    public void BetaAndReleaseShowInTheOpenPanelAndABetaIsCancelled()
    {
        enter();
        startProject();

        // The beta begins BetaTest days before production ends; the loop runs until the timeline
        // is past that day and one extra frame lets the state change show before the checks.
        DateTime kBeta = m_kGame.StartProductionDate.AddDays(m_kGame.productionDays() - m_kGame.BetaTest);
        while (Timeline.Instance.Time <= kBeta)
            Player.Frame();
        Player.Frame();
        Assert.Equal(State.BetaPhase, m_kGame.State);
        Assert.Equal("Cancel beta", m_kOffice.m_kDeleteProjectButtonText.text);
        Assert.True(GameObject.Find("m_kProjectListParent/Space Race").GetComponent<ProjectListButton>().m_kBetaStart.gameObject.activeSelf);

        // Cancelling a beta releases the game rather than deleting it, so it stays in the list and
        // all staff are freed.
        m_kOffice.onDeleteProject();
        Assert.Equal(State.Released, m_kGame.State);
        Assert.Contains(m_kGame, GameData.Instance.Games);
        Assert.Equal(Texts.ImportantMessages("61"), lastNote());
        Assert.All(GameData.Instance.Programmers, p => Assert.False(p.InProject));
        Assert.Equal("0  /  20", m_kHelper.m_kProgrammerInt.text);
    }

    [Fact]
    public void ReleasedProjectShowsAsItNowIsAndAReopenedPanelHasNoneChosen()
    {
        enter();
        startProject();

        // Capped at 100000 frames so a game that never reaches Released ends the loop; the speed
        // is set to the fastest before every frame.
        for (int i = 0; i < 100000 && m_kGame.State != State.Released; i++)
        {
            Timeline.Instance.Speed = (int)GameSpeed.Fastest;
            Player.Frame();
        }
        Assert.Equal("Delete project", m_kOffice.m_kDeleteProjectButtonText.text);
        Assert.Equal("0  /  20", m_kHelper.m_kProgrammerInt.text);

        // After leaving and reopening, no project is chosen, so delete has nothing to act on and
        // the game is kept.
        m_kOffice.onBack();
        m_kOffice.onShowProjectsPanel();
        m_kOffice.onDeleteProject();
        Assert.Contains(m_kGame, GameData.Instance.Games);
    }

    [Fact]
    public void DeletedProjectLeavesTheStudio()
    {
        enter();
        m_kOffice.onShowProjectsPanel();
        click("m_kProjectListParent", 0);
        m_kOffice.onAssignAllToProject();

        // Deleting a project that never started removes it from the studio's games and from the
        // list, and frees everyone assigned to it.
        m_kOffice.onDeleteProject();
        Player.Frame();

        Assert.DoesNotContain(m_kGame, GameData.Instance.Games);
        Assert.Empty(rows("m_kProjectListParent"));
        Assert.All(GameData.Instance.Programmers, p => Assert.False(p.InProject));
    }

    [Fact]
    public void TimelineIsBrowsedByYear()
    {
        enter();
        m_kOffice.onShowProjectsPanel();
        // The panel opens on the start year; moving to another year hides the marker for the
        // current day, and coming back shows it again.
        Assert.Equal("1990", m_kHelper.m_kYear.text);

        m_kOffice.onNextYear();
        Player.Frame();
        Assert.Equal("1991", m_kHelper.m_kYear.text);
        Assert.False(m_kOffice.m_kTimePositionerRectTransform.gameObject.activeSelf);
        m_kOffice.onPreviousYear();
        Player.Frame();
        Assert.True(m_kOffice.m_kTimePositionerRectTransform.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(1999, false)]
    [InlineData(2000, true)]
    public void ServerRoomOpensFrom2000(int nYear, bool bOpens)
    {
        // Rooms depend on the year: the server room opens only from 2000, and before that the
        // handler posts a note instead of opening the panel.
        enter(nYear);
        m_kOffice.onServer(1);
        Player.Frame();

        Assert.Equal(bOpens, m_kOffice.m_kPanelServer.activeSelf);
        if (bOpens)
        {
            Assert.Equal("Server", m_kHelper.m_kServerTitle.text);
            Assert.Equal("Server: 100 %", m_kHelper.m_akProgressTexts[1].text);
            m_kOffice.onBack();
            Assert.False(m_kOffice.m_kPanelServer.activeSelf);
        }
        else
            Assert.Equal("The toilet is out of order because it is clogged! #A plumber has been informed!", lastNote());
    }

    [Fact]
    public void DoorOpensOnHoverAndLeadsBackToTheOffice()
    {
        enter();
        // Play.Run drives the door's hover and click handlers by name, as the mouse would.
        Play.Run("call m_kDoor UseObject.OnMouseEnter");
        Assert.Equal(1f, m_kOffice.m_kDoor.GetComponent<Animation>()["Developer_Office_door_open_Animation"].speed);
        Assert.Equal("Office", Tools.findGameObject<Hud>("Hud").m_kHoverText.text);

        Play.Run("call m_kDoor UseObject.OnMouseDown");
        Assert.Equal("Office", Application.loadedLevelName);

        // The first onBack only closes the panel and stays in the scene; the second leaves, and
        // since Application.LoadLevel only requests the load from Player, one frame runs before
        // the scene name is checked.
        Play.Run("load DeveloperOffice");
        Tools.findGameObject<DeveloperOffice>("Scripts").onShowProjectsPanel();
        Tools.findGameObject<DeveloperOffice>("Scripts").onBack();
        Assert.Equal("DeveloperOffice", Application.loadedLevelName);
        Tools.findGameObject<DeveloperOffice>("Scripts").onBack();
        Play.Run("frames 1");
        Assert.Equal("Office", Application.loadedLevelName);
    }
}
