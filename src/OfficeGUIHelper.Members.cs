using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Kender.uGUI;

/// <summary>
/// The office's panels, the part that holds them: the research panel (technologies of a category
/// grouped by name, their features, research under way) and the staff panel (the chosen employee,
/// training, promotion, dismissal).
/// </summary>
public partial class OfficeGUIHelper : MonoBehaviour
{
    public const int SeminarDays = 30;
    public const int SeminarCosts = 5000;

    // Research
    public Transform m_kResearchListParent;
    public Transform m_kResearchFeaturesParent;
    public Image m_kResearchOverviewTechImage;
    public Text m_kResearchOverviewTechName;
    public Text m_kResearchCostsLabel;
    public Text m_kResearchDaysLabel;
    public Text m_kResearchPriceLabel;
    public Text m_kResearchRequirementsLabel;
    public Text m_kResearchCosts;
    public Text m_kResearchDays;
    public Text m_kResearchPrice;
    public Text m_kResearchRequirements;
    public Text m_kResearchWarning;
    public Text m_kResearchDesc;
    public Button m_kResearchResearch;
    public Button m_kResearchBuy;
    public Button m_kResearchCancel;
    public GameObject m_kResearchProgressBar;
    public Image m_kResearchProgress;
    public Image m_kResearchTechImage;
    public Text m_kResearchTechName;

    // Staff
    public Text[] m_akEmployeeTags;
    public Text[] m_akEmployeeTexts;
    public Image[] m_akQualityImages;
    public Image[] m_akSpeedImages;
    public Image m_kHappiness;
    public Text m_kProgrammerButtonText;
    public Text m_kGraphicArtistButtonText;
    public Text m_kSoundDesignerButtonText;
    public Text m_kEducationButtonText;
    public Text m_kPromoteButtonText;
    public Text m_kDismissButtonText;
    public Button m_kEducateEmployee;
    public Button m_kPromoteEmployee;
    public Button m_kDismissEmployee;
    public Text m_kLbEmployeeSortBy;
    public ComboBox m_CbxEmployeeSortBy;

    private GameManager m_kGameManager;
    private Office m_kMainScript;
    private LogicalSortList m_kResearchList;
    private TechScrollList m_kResearchFeatures;
    private FeatureTechnology m_eActiveTech;
    private string m_sActiveTech = string.Empty;
    private string m_sActiveFeature = string.Empty;
    private bool m_bIsFeature;
    private Employee m_kActiveEmployee;

    void Awake()
    {
        m_kGameManager = Tools.findGameObject<GameManager>("GameManager");
        m_kMainScript = Tools.findGameObject<Office>("Scripts");
        m_eActiveTech = FeatureTechnology.Graphic;
    }

    /// <summary>The research under way: its name and progress, until its days have passed; else a call to research.</summary>
    void Update()
    {
        NewTechnology kResearch = GameData.Instance.Researched.FindLast(o => !o.Own);
        m_kResearchCancel.interactable = kResearch != null;
        m_kResearchProgressBar.SetActive(kResearch != null);
        m_kResearchTechImage.gameObject.SetActive(kResearch != null);
        if (kResearch != null)
        {
            m_kResearchTechName.text = m_kGameManager.Technology.getTechnologyNameByID(kResearch.ID);
            m_kResearchProgress.fillAmount = Mathf.Clamp01((float)(Timeline.Instance.Time - kResearch.ResearchStartDate).TotalDays / Math.Max(1, kResearch.ProductionDays));
        }
        else
            m_kResearchTechName.text = Texts.Office("Research a technology!");
    }

    /// <summary>The technologies of a category (FeatureTechnology as int) in the research list.</summary>
    public void onTechCategory(int nTechnology)
    {
        m_eActiveTech = (FeatureTechnology)nTechnology;
        initializeResearchPanel(m_kGameManager.Technology.getAvailableTechnologyNames(m_eActiveTech), (string arg) => onTechList(arg), 0);
    }

    /// <summary>
    /// The names in the research list, variants of one name ("Name (variant)") folded into a
    /// group that opens on a click; the list scrolls to row nScrollRow.
    /// </summary>
    public void initializeResearchPanel(List<string> asNames, Action<string> kLambdaFunction, int nScrollRow)
    {
        if (m_kResearchList != null)
            m_kResearchList.clear();
        m_kResearchList = new LogicalSortList(asNames, m_kResearchListParent, kLambdaFunction, 1);
        m_kResearchListParent.GetComponentInParent<ScrollRect>().verticalNormalizedPosition = asNames.Count > 1 ? 1f - nScrollRow / (float)(asNames.Count - 1) : 1f;
    }

    /// <summary>
    /// A seminar of SeminarDays days for SeminarCosts raises the employee's quality by a star when
    /// it ends; meanwhile the employee is away.
    /// </summary>
    public void onEducateEmployee()
    {
        if (m_kActiveEmployee == null || m_kActiveEmployee.InProject)
            return;
        if (GameData.Instance.CorporateAccount < SeminarCosts)
        {
            m_kGameManager.Hud.showNote(Texts.Office("You can't afford this seminar!"));
            return;
        }
        GameData.Instance.CorporateAccount -= SeminarCosts;
        GameData.Instance.Seminar.Add(Timeline.Instance.Time.AddDays(SeminarDays).ToString("yyyy-MM-dd") + ";" + m_kActiveEmployee.Name, m_kActiveEmployee);
        m_kActiveEmployee.InProject = true;
        m_kActiveEmployee.AssignedProject = Texts.Misc("30");
        addEmployeeProperties(m_kActiveEmployee);
    }

    /// <summary>A freelancer is hired on an employee's contract; an employee rises one position, and the wage with it.</summary>
    public void onPromoteEmployee()
    {
        if (m_kActiveEmployee == null || m_kActiveEmployee.InProject)
            return;
        if (m_kActiveEmployee.Contract == EmployeeContract.Freelancer)
            m_kActiveEmployee.Contract = EmployeeContract.Employee;
        else if (m_kActiveEmployee.Contract == EmployeeContract.Employee && m_kActiveEmployee.Position < EmployeePosition.Senior)
        {
            m_kActiveEmployee.Position++;
            m_kActiveEmployee.Wage += m_kActiveEmployee.Wage / 10;
        }
        addEmployeeProperties(m_kActiveEmployee);
        m_kMainScript.showStaff();
    }

    /// <summary>The employee leaves the studio, its projects and seminars.</summary>
    public void onDismissEmployee()
    {
        if (m_kActiveEmployee == null)
            return;
        GameData.Instance.Programmers.Remove(m_kActiveEmployee as Programmer);
        GameData.Instance.GraphicArtists.Remove(m_kActiveEmployee as GraphicArtist);
        GameData.Instance.SoundDesigner.Remove(m_kActiveEmployee as SoundDesigner);
        foreach (Product kProduct in m_kMainScript.products())
        {
            kProduct.Programmers.Remove(m_kActiveEmployee as Programmer);
            kProduct.GraphicArtist.Remove(m_kActiveEmployee as GraphicArtist);
            kProduct.SoundDesigner.Remove(m_kActiveEmployee as SoundDesigner);
        }
        foreach (var kSeminar in new Dictionary<string, Employee>(GameData.Instance.Seminar))
            if (kSeminar.Value == m_kActiveEmployee)
                GameData.Instance.Seminar.Remove(kSeminar.Key);
        resetEmployeeData();
        m_kMainScript.showStaff();
    }
}
