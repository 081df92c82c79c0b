using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The university: the board of applicants by role, where one can be hired, the games magazine
/// (genres and platforms), and the reviews of the released products with their technologies.
/// </summary>
public class University : Scene
{
    public GameObject m_kPanelApplicants;
    public GameObject m_kPanelMagazine;
    public GameObject m_kPanelGames;
    public GameObject m_kPanelTechnologies;

    private UniversityGuiHelper m_kGuiHelper;
    private int m_nRole;

    protected override void Awake()
    {
        base.Awake();
        m_kGuiHelper = GetComponent<UniversityGuiHelper>();

        if (m_kGameManager.m_sActiveMusic != "University-Music" || !m_kGameManager.Sound.isSoundPlaying())
        {
            m_kGameManager.m_sActiveMusic = "University-Music";
            StartCoroutine(m_kGameManager.Sound.playMusic("University-Music", true, GameData.Instance.MusicVolume));
        }
    }

    private void open(GameObject kPanel)
    {
        m_kPanelApplicants.SetActive(kPanel == m_kPanelApplicants);
        m_kPanelMagazine.SetActive(kPanel == m_kPanelMagazine);
        m_kPanelGames.SetActive(kPanel == m_kPanelGames || kPanel == m_kPanelTechnologies);
        m_kPanelTechnologies.SetActive(kPanel == m_kPanelTechnologies);
    }

    /// <summary>The applicants of a role: 0 programmers, 1 graphic artists, 2 sound designers.</summary>
    public void onApplicants(int nRole)
    {
        m_nRole = nRole;
        open(m_kPanelApplicants);
        m_kGuiHelper.initializeEmployeeBoard(nRole);
    }

    /// <summary>The applicant on board place nNode joins the studio's staff.</summary>
    public void onHire(int nNode)
    {
        List<Employee> akApplicants = m_nRole == 0 ? GameData.Instance.AvailableProgrammer
            : m_nRole == 1 ? GameData.Instance.AvailableGraphicArtists : GameData.Instance.AvailableSoundDesigner;
        if (nNode >= akApplicants.Count)
            return;
        Employee kApplicant = akApplicants[nNode];
        akApplicants.RemoveAt(nNode);
        if (kApplicant is Programmer)
            GameData.Instance.Programmers.Add((Programmer)kApplicant);
        else if (kApplicant is GraphicArtist)
            GameData.Instance.GraphicArtists.Add((GraphicArtist)kApplicant);
        else
            GameData.Instance.SoundDesigner.Add((SoundDesigner)kApplicant);
        m_kGuiHelper.initializeEmployeeBoard(m_nRole);
    }

    public void onMagazine()
    {
        open(m_kPanelMagazine);
        m_kGuiHelper.initializeGenres();
    }

    public void onGames()
    {
        open(m_kPanelGames);
        m_kGuiHelper.initializeGames();
    }

    /// <summary>The technologies of the shown product, by category (FeatureTechnology as int).</summary>
    public void onTechnologies(int nTechnology)
    {
        open(m_kPanelTechnologies);
        m_kGuiHelper.initializeGameTechs(nTechnology);
    }

    /// <summary>A rival's product has no technologies to show: their panel closes.</summary>
    public void checkForGameTech()
    {
        if (m_kPanelTechnologies.activeSelf)
        {
            m_kGuiHelper.deinitializeGameTechs();
            m_kPanelTechnologies.SetActive(false);
        }
    }

    public override void onBack()
    {
        if (m_kPanelTechnologies.activeSelf)
        {
            m_kGuiHelper.deinitializeGameTechs();
            m_kPanelTechnologies.SetActive(false);
        }
        else if (m_kPanelApplicants.activeSelf || m_kPanelMagazine.activeSelf || m_kPanelGames.activeSelf)
            open(null);
        else
            m_kGameManager.Map.visible(true, false);
    }
}
