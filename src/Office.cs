using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The office: the research panel, the staff panel with its employee list by role, and the door to
/// the developer office.
/// </summary>
public class Office : Scene
{
    public GameObject m_kResearchPanel;
    public GameObject m_kStaffPanel;
    public GameObject m_kDoor;
    public Transform m_kEmployeeListParent;

    public EmployeeScrollList m_kScrollList;

    private OfficeGUIHelper m_kGuiHelper;
    private EmployeeScrollListState m_eRole;

    protected override void Awake()
    {
        base.Awake();
        m_kGuiHelper = Tools.findGameObject<OfficeGUIHelper>("Scripts");
        m_akUseObject.Add(m_kDoor.GetComponent<UseObject>());

        if (m_kGameManager.m_sActiveMusic != "Dev-Music" || !m_kGameManager.Sound.isSoundPlaying())
        {
            m_kGameManager.m_sActiveMusic = "Dev-Music";
            StartCoroutine(m_kGameManager.Sound.playMusic("Dev-Music", true, GameData.Instance.MusicVolume));
        }
    }

    public void onResearch()
    {
        m_kResearchPanel.SetActive(true);
        setCollider(false);
        m_kGuiHelper.onTechCategory((int)FeatureTechnology.Graphic);
    }

    public void onStaff()
    {
        m_kStaffPanel.SetActive(true);
        setCollider(false);
        m_kGuiHelper.initializeEmployeePanel();
        m_kGuiHelper.resetEmployeeData();
        onRole((int)EmployeeScrollListState.Programmer);
    }

    /// <summary>The staff of a role (EmployeeScrollListState as int) in the list.</summary>
    public void onRole(int nRole)
    {
        m_eRole = (EmployeeScrollListState)nRole;
        showStaff();
    }

    /// <summary>The staff of the chosen role again, after a change, in the order chosen to sort them.</summary>
    public void showStaff()
    {
        List<Employee> akStaff = m_eRole == EmployeeScrollListState.Programmer ? GameData.Instance.Programmers.Cast<Employee>().ToList()
            : m_eRole == EmployeeScrollListState.GraphicArtists ? GameData.Instance.GraphicArtists.Cast<Employee>().ToList()
            : GameData.Instance.SoundDesigner.Cast<Employee>().ToList();
        createScrollList(akStaff, -1);
        if (m_kGuiHelper.m_CbxEmployeeSortBy.SelectedIndex >= 0)
            m_kGuiHelper.sortEmployeeScrollList(m_kGuiHelper.m_CbxEmployeeSortBy.SelectedIndex);
    }

    /// <summary>A row for each employee, in the order of the sort box's entry nSort (-1: as the staff list has them); a click shows the employee.</summary>
    public void createScrollList(List<Employee> akEmployees, int nSort)
    {
        if (m_kScrollList != null)
            m_kScrollList.clear();
        m_kScrollList = new EmployeeScrollList(akEmployees, m_kEmployeeListParent, (int nIndex) => m_kGuiHelper.addEmployeeProperties(akEmployees[nIndex]));
    }

    /// <summary>The studio's projects: games, then engines.</summary>
    public List<Product> products()
    {
        return GameData.Instance.Games.Cast<Product>().Concat(GameData.Instance.Engines).ToList();
    }

    public override void on3dObject(int nIndex)
    {
        if (nIndex == 0 && !m_kResearchPanel.activeSelf && !m_kStaffPanel.activeSelf)
            SceneManager.LoadScene("DeveloperOffice");
    }

    public override void onBack()
    {
        if (m_kResearchPanel.activeSelf || m_kStaffPanel.activeSelf)
        {
            if (m_kStaffPanel.activeSelf)
                m_kGuiHelper.deinitializeEmployeePanel();
            m_kResearchPanel.SetActive(false);
            m_kStaffPanel.SetActive(false);
            setCollider(true);
        }
        else
            m_kGameManager.Map.visible(true, false);
    }
}
