/*
 * Runs the developer office scene. Its projects panel moves free programmers, graphic artists and
 * sound designers onto or off a chosen game or engine, and starts, pauses, ends the beta of or
 * deletes projects; the scene also opens server panels and has a door back to the office scene.
 * Two fields steer most handlers: m_bShowFreeEmployees picks whether the employee list shows free
 * staff or the chosen product's staff, and m_eScrollListEmployees picks which of the three job
 * types is listed. Each change of project, mode, tab or staffing rebuilds the employee list
 * through createScrollList, and each staffing change re-checks a started product's minimum crew,
 * which can pause or resume it. Update keeps a day marker on the year timeline in step with the
 * game clock and moves the shown year forward with the live year while the two match. Awake clears
 * the bBlock flags unless an early mission is running; while set, they shut the door, the projects
 * panel, the servers and the back action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DeveloperOffice : Scene {

    public Transform m_kParentPanel;
    public Transform m_kProjectListParent;
    public GameObject m_kStartProjectPanel;
    public GameObject m_kDoor;
    public Button m_kAssingToProjectButton;
    public Button m_kAssingAllToProjectButton;
    public Button m_kFreeEmployeesButton;
    public Button m_kInProjectButton;

    public Button m_kServerButton;

    public Button m_kProgrammerButton;
    public Button m_kGraphicArtistsButton;
    public Button m_kSoundDesignerButton;
    public Text m_kDeleteProjectButtonText;
    public RectTransform m_kTimePositionerRectTransform;
    public GameObject m_kMissionCanvas;
    public Button kBtnProject_Start;

    public GameObject m_kPanelServer;
    public GameObject[] m_kSubPanelServer;

    /// <summary>
    /// True lists the free staff of the current tab, and the assign buttons then add people; false
    /// lists the chosen product's staff of that tab, and the same buttons then remove people.
    /// </summary>
    private bool m_bShowFreeEmployees = true;
    /// <summary>
    /// True while the year shown on the timeline is the live year; only then does Update move the
    /// view forward when the live year rolls over.
    /// </summary>
    private bool m_bYearsMatch = true;
    private bool m_bShowStartProject;
    private Texture2D m_kStartProjectBackground;
    private DeveloperOfficeGuiHelper m_kGuiHelper;
    private EmployeeScrollList m_kScrollList;
    private ProjectScrollList m_kProjectScrollList;
    private Animation m_kDoorAnimation;
    /// <summary>
    /// Job type tab shown in the employee list, set by changeScrollListEmployees.
    /// </summary>
    private EmployeeScrollListState m_eScrollListEmployees;
    /// <summary>
    /// Employee picked last in showEmployeeData; the assign handler acts on this one.
    /// </summary>
    private Employee m_kEmployee;
    /// <summary>
    /// Project picked in the project list, or null; most handlers return early or show nothing
    /// without it.
    /// </summary>
    private Product m_kProduct;
    /// <summary>
    /// Year shown on the project timeline; onNextYear and onPreviousYear can move it away from the
    /// live year.
    /// </summary>
    private int m_nYear;

    /// <summary>
    /// Row index of the last real click, or -1 for none; a second click on the same row acts like a
    /// double click.
    /// </summary>
    private int m_nLastClicked;

    /// <summary>
    /// These four lock the door exit, the projects panel, the server panels and onBack.
    /// </summary>
    public bool bBlockOffice = false;
    public bool bBlockProject = false;
    public bool bBlockServer = false;
    public bool bBlockEscape = false;

    protected override void Awake() {
        base.Awake();

        // With no game manager Awake stops here, leaving the door, helper, year and music
        // untouched.
        if(m_kGameManager == null) {
            return;
        }

        // Registers the door as a use object; the 3D handlers below treat index 0 as the door.
        m_akUseObject.Add(m_kDoor.GetComponent<UseObject>());
        m_kGuiHelper = Tools.findGameObject<DeveloperOfficeGuiHelper>("DeveloperOfficeGuiHelper");
        m_kDoorAnimation = m_kDoor.GetComponent<Animation>();
        m_nYear = Timeline.Instance.Year;
        m_bYearsMatch = true;

        // This coroutine never ends on its own, so the hover flicker runs for as long as the scene
        // object lives.
        StartCoroutine(changeServerSprites());

        // Early missions show their canvas and leave the block flags as they are; any other game
        // clears all four.
        if(GameData.Instance.MISSION && GameData.Instance.MISSION_NUMBER < 6) {
            m_kMissionCanvas.SetActive(true);
        } else {
            bBlockOffice = false;
            bBlockProject = false;
            bBlockServer = false;
            bBlockEscape = false;
        }

        m_nLastClicked = -1;

        // Music is restarted only when another track is marked active or nothing plays, so coming
        // back to the scene keeps a running Dev-Music going.
        if(Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic != "Dev-Music" || !Tools.findGameObject<GameManager>("GameManager").Sound.isSoundPlaying()) {
            Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic = "Dev-Music";
            StartCoroutine(Tools.findGameObject<GameManager>("GameManager").Sound.playMusic("Dev-Music", true, GameData.Instance.MusicVolume));
        }
    }

    protected override void Update() {
        // The view counts as live again once the clock reaches the shown year: viewing 1991 while
        // the game is in 1990 becomes live when the game reaches 1991.
        if(!m_bYearsMatch && Timeline.Instance.Year == m_nYear) {
            m_bYearsMatch = true;
        }

        if(m_kPanelServer.activeSelf) {
            // Server progress bars are refreshed every frame while the server panel is open.
            m_kGuiHelper.initializeProgressBars();
        }

        if(m_kStartProjectPanel.activeSelf) {
            if(m_kProjectScrollList != null) {
                // Follows the clock only when the view was live: shown 1990 and live 1991 gives
                // 1990 - 1991 = -1, so onNextYear moves the view to 1991; a view left on another
                // year stays put.
                if(m_bYearsMatch && m_nYear - Timeline.Instance.Year == -1) {
                    onNextYear();
                }

                m_kProjectScrollList.update(m_nYear);
            }

            // The day marker only makes sense on the live year, so it is hidden while another year
            // is shown.
            if(m_nYear != Timeline.Instance.Year) {
                m_kTimePositionerRectTransform.gameObject.SetActive(false);
            } else {
                m_kTimePositionerRectTransform.gameObject.SetActive(true);
            }

            int nBorderPos = Defines.DeveloperOffice.TimePositionerStartPositionX;
            // Pixels per day: 365 days give about 728 pixels, so the marker crosses the bar once a
            // year; on 1 February, 31 days in, it sits about 61.8 pixels right of the start.
            float fOneDayInPixels = 1.9945205f;
            DateTime dtStartOfYear = new DateTime(Timeline.Instance.Year, 1, 1);

            m_kTimePositionerRectTransform.anchoredPosition = new Vector2(nBorderPos + fOneDayInPixels * (Timeline.Instance.Time - dtStartOfYear).Days, m_kTimePositionerRectTransform.anchoredPosition.y);
        }
    }

    /// <summary>
    /// Picks an employee by row index in the current list and shows their data; bNoClick marks
    /// picks made by code, which don't count toward the double click.
    /// </summary>
    public void showEmployeeData(int nId, bool bNoClick = false) {
        if(!bNoClick && m_kProduct != null) {
			// Same row clicked twice with a project chosen: assign or remove that employee at once
			// and forget the click.
			if(m_nLastClicked == nId) {
				onAssignEmployeeToProject();
				m_nLastClicked = -1;
				return;
			}
			m_nLastClicked = nId;
		}

        // nId indexes the same list createScrollList built for this mode and tab; an index past
        // the end throws, which the callers that pass bNoClick catch for empty lists.
        if(m_bShowFreeEmployees) {
            if(m_eScrollListEmployees == EmployeeScrollListState.Programmer) {
                m_kEmployee = GameData.Instance.freeProgrammers()[nId];
            } else if(m_eScrollListEmployees == EmployeeScrollListState.GraphicArtists) {
                m_kEmployee = GameData.Instance.freeGraphicArtists()[nId];
            } else {
                m_kEmployee = GameData.Instance.freeSoundDesigner()[nId];
            }
        } else {
            // In project mode an empty list keeps the previous m_kEmployee; with no product the
            // method shows nothing.
            if(m_kProduct != null) {
                if(m_eScrollListEmployees == EmployeeScrollListState.Programmer) {
                    if(m_kProduct.Programmers.Count != 0) {
                        m_kEmployee = m_kProduct.Programmers[nId];
                    }
                } else if(m_eScrollListEmployees == EmployeeScrollListState.GraphicArtists) {
                    if(m_kProduct.GraphicArtist.Count != 0) {
                        m_kEmployee = m_kProduct.GraphicArtist[nId];
                    }
                } else {
                    if(m_kProduct.SoundDesigner.Count != 0) {
                        m_kEmployee = m_kProduct.SoundDesigner[nId];
                    }
                }
            } else {
                return;
            }
        }

        m_kGuiHelper.addEmployeeProperties(m_kEmployee);

        // The assign button only becomes usable once a project is chosen.
        if(m_kProduct != null) {
            m_kAssingToProjectButton.interactable = true;
        }
    }

    /// <summary>
    /// Toggles the picked employee: a free one joins the product's list for the current tab, one
    /// marked InProject is taken out of it; both paths then refresh the data, list, counters and
    /// crew state.
    /// </summary>
    public void onAssignEmployeeToProject() {
        if(m_kEmployee == null || m_kProduct == null) {
            return;
        }

		m_nLastClicked = -1;

        // If the cast to the tab's type or the add throws, the method returns before any flag,
        // happiness or button changes.
        if(!m_kEmployee.InProject) {
            if(m_eScrollListEmployees == EmployeeScrollListState.Programmer) {
                try {
                    m_kProduct.Programmers.Add((Programmer)m_kEmployee);
                } catch {
                    return;
                }

                // Joining raises happiness by 0.1; leaving below lowers it by the same amount.
                m_kEmployee.Happiness += 0.1f;
                m_kEmployee.InProject = true;
                m_kAssingToProjectButton.interactable = false;
            } else if(m_eScrollListEmployees == EmployeeScrollListState.GraphicArtists) {
                try {
                    m_kProduct.GraphicArtist.Add((GraphicArtist)m_kEmployee);
                } catch {
                    return;
                }

                m_kEmployee.Happiness += 0.1f;
                m_kEmployee.InProject = true;
                m_kAssingToProjectButton.interactable = false;
            } else if(m_eScrollListEmployees == EmployeeScrollListState.SoundDesigner) {
                try {
                    m_kProduct.SoundDesigner.Add((SoundDesigner)m_kEmployee);
                } catch {
                    return;
                }

                m_kEmployee.Happiness += 0.1f;
                m_kEmployee.InProject = true;
                m_kAssingToProjectButton.interactable = false;
            }
        } else if(m_kEmployee.InProject) {
            if(m_eScrollListEmployees == EmployeeScrollListState.Programmer) {
                // A new list is built without the picked employee, matched with ==, so the list
                // the foreach walks is not changed during the walk; only the match clears
                // InProject and lowers happiness.
                List<Programmer> akProgrammers = new List<Programmer>();

                foreach(Programmer kProgrammer in m_kProduct.Programmers) {
                    if((Programmer)m_kEmployee == kProgrammer) {
                        kProgrammer.InProject = false;
                        m_kEmployee.Happiness -= 0.1f;
                        m_kAssingToProjectButton.interactable = false;
                    } else {
                        akProgrammers.Add(kProgrammer);
                    }
                }

                m_kProduct.Programmers = akProgrammers;
            } else if(m_eScrollListEmployees == EmployeeScrollListState.GraphicArtists) {
                List<GraphicArtist> akArtists = new List<GraphicArtist>();

                foreach(GraphicArtist kArtist in m_kProduct.GraphicArtist) {
                    if((GraphicArtist)m_kEmployee == kArtist) {
                        kArtist.InProject = false;
                        m_kEmployee.Happiness -= 0.1f;
                        m_kAssingToProjectButton.interactable = false;
                    } else {
                        akArtists.Add(kArtist);
                    }
                }

                m_kProduct.GraphicArtist = akArtists;
            } else if(m_eScrollListEmployees == EmployeeScrollListState.SoundDesigner) {
                List<SoundDesigner> akSoundDesigners = new List<SoundDesigner>();

                foreach(SoundDesigner kSoundDesigner in m_kProduct.SoundDesigner) {
                    if((SoundDesigner)m_kEmployee == kSoundDesigner) {
                        kSoundDesigner.InProject = false;
                        m_kEmployee.Happiness -= 0.1f;
                        m_kAssingToProjectButton.interactable = false;
                    } else {
                        akSoundDesigners.Add(kSoundDesigner);
                    }
                }

                m_kProduct.SoundDesigner = akSoundDesigners;
            }
        }

        m_kGuiHelper.addEmployeeProperties(m_kEmployee);
        m_kProjectScrollList.updateProjectTime(m_kProduct, (int)m_eScrollListEmployees);

        // An assigned employee takes the project's name; a removed one is free again.
        m_kEmployee.AssignedProject = m_kEmployee.InProject ? m_kProduct.Name : String.Empty;

        // Rebuilding drops the moved employee from the list on screen.
        createScrollList();

        // Counters read as "assigned  /  maximum", for example "3  /  10".
        m_kGuiHelper.m_kProgrammerInt.text = m_kProduct.Programmers.Count + "  /  " + m_kProduct.MaxProgrammer;
        m_kGuiHelper.m_kGraphicArtistInt.text = m_kProduct.GraphicArtist.Count + "  /  " + m_kProduct.MaxGraphicArtists;
        m_kGuiHelper.m_kSoundDesignerInt.text = m_kProduct.SoundDesigner.Count + "  /  " + m_kProduct.MaxSoundDesigner;
        m_kGuiHelper.resetEmployeeData();

        // Only started or paused products are re-checked here; products not yet started are
        // checked in onStartProject instead.
        if(m_kProduct.State == State.Production || m_kProduct.State == State.BetaPhase || m_kProduct.State == State.Paused)
        {
            // Minimum crew per type is a tenth of the maximum, rounded down, at least one when any
            // are allowed: max 25 needs 2, max 7 gives 0 and is raised to 1, max 0 needs none.
            int nNeedProgrammer = m_kProduct.MaxProgrammer > 0 ? (m_kProduct.MaxProgrammer / 10) < 1 ? 1 : (m_kProduct.MaxProgrammer / 10) : 0;
            int nNeedArtist = m_kProduct.MaxGraphicArtists > 0 ? (m_kProduct.MaxGraphicArtists / 10) < 1 ? 1 : (m_kProduct.MaxGraphicArtists / 10) : 0;
            int nNeedSoundDesigner = m_kProduct.MaxSoundDesigner > 0 ? (m_kProduct.MaxSoundDesigner / 10) < 1 ? 1 : (m_kProduct.MaxSoundDesigner / 10) : 0;

            // Any type below its minimum pauses the product and stamps the pause date; otherwise
            // every type meets its minimum and the product goes to BetaPhase or Production by its
            // InBetaPhase flag, which also resumes a paused one.
            if(m_kProduct.Programmers.Count < nNeedProgrammer || m_kProduct.GraphicArtist.Count < nNeedArtist || m_kProduct.SoundDesigner.Count < nNeedSoundDesigner) {
                m_kGameManager.Hud.showNote(Texts.DeveloperOffice("You have not selected enough developers!"));
                m_kProduct.State = State.Paused;
                m_kProduct.PauseProductionDate = Timeline.Instance.Time;
            } else if(m_kProduct.Programmers.Count >= nNeedProgrammer || m_kProduct.GraphicArtist.Count >= nNeedArtist || m_kProduct.SoundDesigner.Count >= nNeedSoundDesigner) {
                if(m_kProduct.InBetaPhase) {
                    m_kProduct.State = State.BetaPhase;
                } else {
                    m_kProduct.State = State.Production;
                }
            }
        }
    }

    /// <summary>
    /// Moves a whole job type at once: in free mode every free employee of the tab joins the
    /// product, in project mode every one of the product's staff of that tab is freed.
    /// </summary>
    public void onAssignAllToProject() {
        if(m_kProduct == null) {
            return;
        }

		m_nLastClicked = -1;

        if(m_bShowFreeEmployees) //--> Von links nach rechts
        {
            if(m_eScrollListEmployees == EmployeeScrollListState.Programmer) {
                try {
                    // Walks the whole roster of the type and takes each one not in any project; a
                    // failure part-way returns at once, keeping those already added and skipping
                    // the refresh below.
                    foreach(Programmer kProgrammer in GameData.Instance.Programmers) {
                        if(!kProgrammer.InProject) {
                            m_kProduct.Programmers.Add(kProgrammer);
                            kProgrammer.Happiness += 0.1f;
                            kProgrammer.InProject = true;
                            kProgrammer.AssignedProject = m_kProduct.Name;
                        }
                    }
                } catch {
                    return;
                }
            } else if(m_eScrollListEmployees == EmployeeScrollListState.GraphicArtists) {
                try {
                    foreach(GraphicArtist kGraphicArtist in GameData.Instance.GraphicArtists)
                    {
                        if(!kGraphicArtist.InProject)
                        {
                            m_kProduct.GraphicArtist.Add(kGraphicArtist);
                            kGraphicArtist.Happiness += 0.1f;
                            kGraphicArtist.InProject = true;
                            kGraphicArtist.AssignedProject = m_kProduct.Name;
                        }
                    }
                } catch {
                    return;
                }
            } else if(m_eScrollListEmployees == EmployeeScrollListState.SoundDesigner) {
                try {
                    foreach(SoundDesigner kSoundDesigner in GameData.Instance.SoundDesigner)
                    {
                        if(!kSoundDesigner.InProject)
                        {
                            m_kProduct.SoundDesigner.Add(kSoundDesigner);
                            kSoundDesigner.Happiness += 0.1f;
                            kSoundDesigner.InProject = true;
                            kSoundDesigner.AssignedProject = m_kProduct.Name;
                        }
                    }
                } catch {
                    return;
                }
            }
        } else if(!m_bShowFreeEmployees) { //--> Von rechts nach links
            if(m_eScrollListEmployees == EmployeeScrollListState.Programmer) {
                // Every member of the product's list for the tab is freed, loses 0.1 happiness and
                // its project name before the list is cleared.
                foreach(Programmer kProgrammer in m_kProduct.Programmers) {
                    kProgrammer.InProject = false;
                    kProgrammer.Happiness -= 0.1f;
                    kProgrammer.AssignedProject = String.Empty;
                }

                m_kProduct.Programmers.Clear();
            } else if(m_eScrollListEmployees == EmployeeScrollListState.GraphicArtists) {
                foreach(GraphicArtist kArtist in m_kProduct.GraphicArtist) {
                    kArtist.InProject = false;
                    kArtist.Happiness -= 0.1f;
                    kArtist.AssignedProject = String.Empty;
                }

                m_kProduct.GraphicArtist.Clear();
            } else if(m_eScrollListEmployees == EmployeeScrollListState.SoundDesigner) {
                foreach(SoundDesigner kSoundDesigner in m_kProduct.SoundDesigner) {
                    kSoundDesigner.InProject = false;
                    kSoundDesigner.Happiness -= 0.1f;
                    kSoundDesigner.AssignedProject = String.Empty;
                }

                m_kProduct.SoundDesigner.Clear();
            }
        }

        m_kProjectScrollList.updateProjectTime(m_kProduct, (int)m_eScrollListEmployees);

        createScrollList();

        m_kGuiHelper.m_kProgrammerInt.text = m_kProduct.Programmers.Count + "  /  " + m_kProduct.MaxProgrammer;
        m_kGuiHelper.m_kGraphicArtistInt.text = m_kProduct.GraphicArtist.Count + "  /  " + m_kProduct.MaxGraphicArtists;
        m_kGuiHelper.m_kSoundDesignerInt.text = m_kProduct.SoundDesigner.Count + "  /  " + m_kProduct.MaxSoundDesigner;
        m_kGuiHelper.resetEmployeeData();

        // Same minimum-crew check as in onAssignEmployeeToProject, with the same pause and resume
        // outcomes.
        if(m_kProduct.State == State.Production || m_kProduct.State == State.BetaPhase || m_kProduct.State == State.Paused)
        {

            int nNeedProgrammer = m_kProduct.MaxProgrammer > 0 ? (m_kProduct.MaxProgrammer / 10) < 1 ? 1 : (m_kProduct.MaxProgrammer / 10) : 0;
            int nNeedArtist = m_kProduct.MaxGraphicArtists > 0 ? (m_kProduct.MaxGraphicArtists / 10) < 1 ? 1 : (m_kProduct.MaxGraphicArtists / 10) : 0;
            int nNeedSoundDesigner = m_kProduct.MaxSoundDesigner > 0 ? (m_kProduct.MaxSoundDesigner / 10) < 1 ? 1 : (m_kProduct.MaxSoundDesigner / 10) : 0;

            if(m_kProduct.Programmers.Count < nNeedProgrammer || m_kProduct.GraphicArtist.Count < nNeedArtist || m_kProduct.SoundDesigner.Count < nNeedSoundDesigner) {
                m_kGameManager.Hud.showNote(Texts.DeveloperOffice("You have not selected enough developers!"));
                m_kProduct.State = State.Paused;
                m_kProduct.PauseProductionDate = Timeline.Instance.Time;
            } else if(m_kProduct.Programmers.Count >= nNeedProgrammer || m_kProduct.GraphicArtist.Count >= nNeedArtist || m_kProduct.SoundDesigner.Count >= nNeedSoundDesigner) {
                if(m_kProduct.InBetaPhase) {
                    m_kProduct.State = State.BetaPhase;
                } else {
                    m_kProduct.State = State.Production;
                }
            }
        }
    }

    /// <summary>
    /// Tab 0 is programmers, 1 graphic artists and any other number sound designers; the active
    /// tab's button is disabled to mark it.
    /// </summary>
    public void changeScrollListEmployees(int nEmployee) {
        m_kProgrammerButton.interactable = true;
        m_kGraphicArtistsButton.interactable = true;
        m_kSoundDesignerButton.interactable = true;

        if(nEmployee == 0)
        {
            m_eScrollListEmployees = EmployeeScrollListState.Programmer;
            m_kProgrammerButton.interactable = false;
        } else if(nEmployee == 1)
          {
            m_eScrollListEmployees = EmployeeScrollListState.GraphicArtists;
            m_kGraphicArtistsButton.interactable = false;
        } else {
            m_eScrollListEmployees = EmployeeScrollListState.SoundDesigner;
            m_kSoundDesignerButton.interactable = false;
        }

        m_kGuiHelper.resetEmployeeData();
        createScrollList();

        // Picks and highlights the first row; on an empty list the index throws and the catch
        // leaves nothing picked.
        try {
            showEmployeeData(0, true);
            m_kScrollList.highlightRow(0);
        } catch {
        }
    }

    public void showEmployeesInProject() {
        if(m_kProduct == null) {
            return;
        }

        if(m_kScrollList != null) {
            m_kScrollList.clear();
        }

        // All of the product's employees go into one list; row clicks still go through
        // showEmployeeData, which indexes by the current mode and tab.
        List<Employee> akEmployees = m_kProduct.getEmployees();

        m_kScrollList = new EmployeeScrollList(akEmployees, m_kParentPanel, delegate(int arg) {
            showEmployeeData(arg);
        }, 0);
    }

    public void freeEmployees() {
    }

    /// <summary>A project was released: the list, and the chosen project as it now is.</summary>
    public void releaseProduct() {
        createProjectScrollList();

        if(m_kProduct != null) {
            // onProject re-reads the kept product so the delete label, buttons and counters match
            // its new state.
            onProject(m_kProduct);
        }
    }

    public void startBeta() {
        if(m_kProduct == null) {
            return;
        }

        // While InBetaPhase is set the delete button acts as cancel beta, matching the branch
        // taken in onDeleteProject.
        if(m_kProduct.InBetaPhase) {
            m_kDeleteProjectButtonText.text = Texts.DeveloperOffice("Cancel beta");
        } else {
            m_kDeleteProjectButtonText.text = Texts.DeveloperOffice("Delete project");
        }
    }

    /// <summary>
    /// The timeline opens on the live year with no project chosen, and the free employee view is always the starting mode.
    /// </summary>
    public void onShowProjectsPanel() {
        if(!bBlockProject) {
            m_kProduct = null;
            m_nYear = Timeline.Instance.Year;
            m_kStartProjectPanel.SetActive(true);
            kBtnProject_Start.interactable = true;
            m_kGuiHelper.initTextLabels();
            createScrollList();

            try {
                showEmployeeData(0, true);
                m_kScrollList.highlightRow(0);
            } catch {
            }

            createProjectScrollList();
            Tools.findGameObject<GameManager>("GameManager").Hud.setOverviewVisibility(false);

            // Switching to free mode last rebuilds the list again, so the panel opens in free mode
            // even if it was left in project mode.
            onFreeEmployees();
        }
    }

    /// <summary>
    /// Clears the old rows first so lists don't stack under m_kParentPanel; in project mode with no
    /// product no new list is made and the field keeps the cleared one.
    /// </summary>
    private void createScrollList() {
        if(m_kScrollList != null) {
            m_kScrollList.clear();
        }

        if(m_bShowFreeEmployees) {
            if(m_eScrollListEmployees == EmployeeScrollListState.Programmer) {
                m_kScrollList = new EmployeeScrollList(GameData.Instance.freeProgrammers(), m_kParentPanel, delegate(int arg) {
                    showEmployeeData(arg);
                }, 0);
            } else if(m_eScrollListEmployees == EmployeeScrollListState.GraphicArtists) {
                m_kScrollList = new EmployeeScrollList(GameData.Instance.freeGraphicArtists(), m_kParentPanel, delegate(int arg) {
                    showEmployeeData(arg);
                }, 0);
            } else {
                m_kScrollList = new EmployeeScrollList(GameData.Instance.freeSoundDesigner(), m_kParentPanel, delegate(int arg) {
                    showEmployeeData(arg);
                }, 0);
            }
        } else {
            if(m_kProduct != null) {
                if(m_eScrollListEmployees == EmployeeScrollListState.Programmer) {
                    m_kScrollList = new EmployeeScrollList(m_kProduct.workingProgrammers(), m_kParentPanel, delegate(int arg) {
                        showEmployeeData(arg);
                    });
                } else if(m_eScrollListEmployees == EmployeeScrollListState.GraphicArtists) {
                    m_kScrollList = new EmployeeScrollList(m_kProduct.workingGraphicArtists(), m_kParentPanel, delegate(int arg) {
                        showEmployeeData(arg);
                    });
                } else {
                    m_kScrollList = new EmployeeScrollList(m_kProduct.workingSoundDesigner(), m_kParentPanel, delegate(int arg) {
                        showEmployeeData(arg);
                    });
                }
            }
        }
    }

    /// <summary>
    /// Only the mode and labels change here; both assign buttons keep calling the same handlers,
    /// which add in free mode and remove in project mode.
    /// </summary>
    public void onFreeEmployees() {
        m_bShowFreeEmployees = true;
        m_kFreeEmployeesButton.interactable = false;
        m_kInProjectButton.interactable = true;

        m_kAssingToProjectButton.GetComponentInChildren<Text>().text = Texts.DeveloperOffice("Assign to project");
        m_kAssingAllToProjectButton.GetComponentInChildren<Text>().text = Texts.DeveloperOffice("Assign all to project");
        createScrollList();
    }

    public void onEmployeesInProject() {
        m_bShowFreeEmployees = false;
        m_kFreeEmployeesButton.interactable = true;
        m_kInProjectButton.interactable = false;

        m_kAssingToProjectButton.GetComponentInChildren<Text>().text = Texts.DeveloperOffice("Remove from project");
        m_kAssingAllToProjectButton.GetComponentInChildren<Text>().text = Texts.DeveloperOffice("Remove all from project");
        createScrollList();
    }

    /// <summary>
    /// Games come first, then engines; clicking a row picks it through onProject.
    /// </summary>
    private void createProjectScrollList() {
        if(m_kProjectScrollList != null) {
            m_kProjectScrollList.clear();
        }

        List<Product> kProductsTotal = new List<Product>();

        for(int i = 0; i < GameData.Instance.Games.Count; i++) {
            kProductsTotal.Add(GameData.Instance.Games[i]);
        }

        for(int i = 0; i < GameData.Instance.Engines.Count; i++) {
            kProductsTotal.Add(GameData.Instance.Engines[i]);
        }

        m_kProjectScrollList = new ProjectScrollList(kProductsTotal, m_kProjectListParent, delegate(Product arg) {
            onProject(arg);
        });
    }

    /// <summary>
    /// Makes kProduct the current project and updates the panel to its state.
    /// </summary>
    private void onProject(Product kProduct) {
        m_kProduct = kProduct;

        if(m_kProduct.InBetaPhase) {
            m_kDeleteProjectButtonText.text = Texts.DeveloperOffice("Cancel beta");
        } else {
            m_kDeleteProjectButtonText.text = Texts.DeveloperOffice("Delete project");
        }

        // A product in Production or BetaPhase locks the single assign button and the start
        // button; Paused and other states leave both open.
        if(m_kProduct.State == State.Production || m_kProduct.State == State.BetaPhase) {
            m_kAssingToProjectButton.interactable = false;
            kBtnProject_Start.interactable = false;
        } else {
            m_kAssingToProjectButton.interactable = true;
            kBtnProject_Start.interactable = true;
        }

        m_kGuiHelper.m_kProgrammerInt.text = kProduct.Programmers.Count + "  /  " + kProduct.MaxProgrammer;
        m_kGuiHelper.m_kGraphicArtistInt.text = kProduct.GraphicArtist.Count + "  /  " + kProduct.MaxGraphicArtists;
        m_kGuiHelper.m_kSoundDesignerInt.text = kProduct.SoundDesigner.Count + "  /  " + kProduct.MaxSoundDesigner;
        createScrollList();
    }

    public override void hovered3dObject(int nIndex) {
        // The door ignores hovering while either panel is open.
        if(m_kStartProjectPanel.activeSelf || m_kPanelServer.activeSelf) {
            return;
        }

        if(nIndex == 0) {
            // Speed 1 plays the opening forward; a clip already running, for example still
            // closing, is crossfaded instead of started again.
            m_kDoorAnimation["Developer_Office_door_open_Animation"].speed =1.0f;

            if (!m_kDoorAnimation.IsPlaying("Developer_Office_door_open_Animation")) {
                m_kDoorAnimation.Play("Developer_Office_door_open_Animation");
            } else {
                m_kDoorAnimation.CrossFade("Developer_Office_door_open_Animation");
            }

            Tools.findGameObject<GameManager>("GameManager").Hud.onHover(11);
        }
    }

    public override void unHovered3dObject(int nIndex) {
        if(nIndex == 0) {
            // Speed -1 plays the opening backwards to close the door.
            m_kDoorAnimation["Developer_Office_door_open_Animation"].speed =-1.0f;

            if(!m_kDoorAnimation.IsPlaying("Developer_Office_door_open_Animation")) {
                // A stopped clip is moved to its end first, since reverse play from time 0 would
                // stop at once.
                m_kDoorAnimation["Developer_Office_door_open_Animation"].time = m_kDoorAnimation["Developer_Office_door_open_Animation"].length;

                m_kDoorAnimation.Play("Developer_Office_door_open_Animation");
            } else {
                m_kDoorAnimation.CrossFade("Developer_Office_door_open_Animation");
            }

            Tools.findGameObject<GameManager>("GameManager").Hud.outHover();
        }
    }

    public override void on3dObject(int nIndex) {
        // Leaving through the door needs both panels closed and bBlockOffice clear; the HUD's
        // coroutines are stopped before the Office scene loads.
        if(nIndex == 0 && !m_kStartProjectPanel.activeSelf && !m_kPanelServer.activeSelf && !bBlockOffice) {
            Tools.findGameObject<GameManager>("GameManager").Hud.StopAllCoroutines();
            SceneManager.LoadScene("Office");
        }
    }

    /// <summary>
    /// Starts production of the chosen product once every job type meets its minimum crew.
    /// </summary>
    public void onStartProject() {
        if(m_kProduct == null) {
            return;
        }

        int nNeedProgrammer = m_kProduct.MaxProgrammer > 0 ? (m_kProduct.MaxProgrammer / 10) < 1 ? 1 : (m_kProduct.MaxProgrammer / 10) : 0;
        int nNeedArtist = m_kProduct.MaxGraphicArtists > 0 ? (m_kProduct.MaxGraphicArtists / 10) < 1 ? 1 : (m_kProduct.MaxGraphicArtists / 10) : 0;
        int nNeedSoundDesigner = m_kProduct.MaxSoundDesigner > 0 ? (m_kProduct.MaxSoundDesigner / 10) < 1 ? 1 : (m_kProduct.MaxSoundDesigner / 10) : 0;

        // A product already in Production or BetaPhase is not started again.
        if(m_kProduct == null || m_kProduct.State == State.Production || m_kProduct.State == State.BetaPhase) {
            return;
        }

        // Unlike the staffing handlers, a shortfall here only shows a note and leaves the
        // product's state as it was.
        if(m_kProduct.Programmers.Count < nNeedProgrammer || m_kProduct.GraphicArtist.Count < nNeedArtist || m_kProduct.SoundDesigner.Count < nNeedSoundDesigner) {
            m_kGameManager.Hud.showNote(Texts.DeveloperOffice("You have not selected enough developers!"));
            return;
        }

        // Records the start date, marks Production, passes the product to the project list and
        // locks the start button against a second start.
        m_kProduct.StartProductionDate = Timeline.Instance.Time;
        m_kProduct.State = State.Production;
        m_kProjectScrollList.startProject(m_kProduct);
        kBtnProject_Start.interactable = false;
    }

    /// <summary>
    /// Has two paths: during beta it clears InBetaPhase and calls the game manager's
    /// releaseProductInBetaPhase; outside beta it removes the product from GameData.
    /// </summary>
    public void onDeleteProject() {
        if(m_kProduct == null) {
            return;
        }

        if(m_kProduct.InBetaPhase) {
            // InBetaPhase is cleared first so that onProject below already reads the product as
            // out of beta.
            m_kProduct.InBetaPhase = false;
            m_kGameManager.releaseProductInBetaPhase(m_kProduct);
            m_kProduct.release();
            onProject(m_kProduct);
            // The selection is cleared after onProject, so later handlers see no chosen project.
            m_kProduct = null;
            m_kDeleteProjectButtonText.text = Texts.DeveloperOffice("Delete project");
            m_kAssingToProjectButton.interactable = false;
            createProjectScrollList();
        } else {
            m_kProduct.release();
            // The removed product drops out of the rebuilt project list, and createScrollList,
            // without a product, no longer shows its staff.
            GameData.Instance.removeProduct(m_kProduct);
            m_kProduct = null;
            m_kDeleteProjectButtonText.text = Texts.DeveloperOffice("Delete project");
            m_kAssingToProjectButton.interactable = false;
            createProjectScrollList();
            createScrollList();
        }
    }

    /// <summary>
    /// Moves the shown year; m_bYearsMatch is worked out again so Update follows the clock only
    /// while the view is on the live year.
    /// </summary>
    public void onNextYear() {
        m_nYear++;

        if(m_nYear == Timeline.Instance.Year) {
            m_bYearsMatch = true;
        } else {
            m_bYearsMatch = false;
        }

        m_kGuiHelper.year(m_nYear);
    }

    public void onPreviousYear() {
        m_nYear--;

        if(m_nYear == Timeline.Instance.Year) {
            m_bYearsMatch = true;
        } else {
            m_bYearsMatch = false;
        }

        m_kGuiHelper.year(m_nYear);
    }

    public override void onBack() {
        if(!bBlockEscape) {
            // Back closes the open panel first, the projects panel before the server panel, and
            // only leaves for the Office scene when none is open.
            if(m_kStartProjectPanel.activeSelf) {
                m_kStartProjectPanel.SetActive(false);
                Tools.findGameObject<GameManager>("GameManager").Hud.setOverviewVisibility(true);
            } else if(m_kPanelServer.activeSelf) {
                m_kGuiHelper.deinitializeServer();
                m_kPanelServer.SetActive(false);
                // Undoes the setCollider(false) from onServer.
                setCollider(true);

                for(int i = 0; i < m_kSubPanelServer.Length; i++) {
                    m_kSubPanelServer[i].SetActive(false);
                }

                Tools.findGameObject<GameManager>("GameManager").Hud.setOverviewVisibility(true);
            } else {
                SceneManager.LoadScene("Office");
            }
        }
    }

    /// <summary>
    /// Flips the server button's hover sprite between the two sprites ending in 0 and 1: the first
    /// is kept 0.1 to 0.5 seconds, the second 0.6 to 1.0 seconds, each time at random.
    /// </summary>
    IEnumerator changeServerSprites() {
        int nState = 0;

        while(true) {
            Sprite kHoverSprite = Tools.loadRessource<Sprite>("Textures/DeveloperOffice/server_button_hover_" + nState);
            SpriteState kSpriteState = m_kServerButton.spriteState;
            kSpriteState.highlightedSprite = kHoverSprite;
            m_kServerButton.spriteState = kSpriteState;

            if(nState == 0) {
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.5f));
            } else {
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.6f, 1.0f));
            }

            nState = (nState == 0) ? 1 : 0;
        }
    }

    public void onServer(int nID) {
        // Before the year 2000 the servers can't be opened; a note is shown instead.
        if (Timeline.Instance.Year < 2000) {
            m_kGameManager.Hud.showNote(Texts.DeveloperOffice("The toilet is out of order because it is clogged! #A plumber has been informed!"));
            return;
        }

        if (!bBlockServer) {
            // setCollider(false) here stays in place until onBack closes the server panel.
            setCollider(false);
            m_kPanelServer.SetActive(true);

            // All sub-panels are hidden first so only the one for nID shows; nID must be a valid
            // index into m_kSubPanelServer.
            for (int i = 0; i < m_kSubPanelServer.Length; i++) {
                m_kSubPanelServer[i].SetActive(false);
            }

            m_kSubPanelServer[nID].SetActive(true);
            m_kGuiHelper.initializeServer(nID);
            Tools.findGameObject<GameManager>("GameManager").Hud.setOverviewVisibility(false);
        }
    }
}
