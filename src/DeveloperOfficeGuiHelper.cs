/*
 * Fills the developer office panels with text and images. initTextLabels sets the translated
 * captions and the current year. addEmployeeProperties and resetEmployeeData fill or blank the
 * employee panel, and both draw stars through showStars. The server room shares one index order,
 * set by s_asServices, across the title, the progress bars and the capacity shares read from
 * GameData.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The developer office's panels: the captions, the chosen employee's data, the team counts, the
/// year the project timeline shows, and the server room's services with their capacity.
/// </summary>
public class DeveloperOfficeGuiHelper : MonoBehaviour
{
    public Text m_kProgrammerInt;
    public Text m_kGraphicArtistInt;
    public Text m_kSoundDesignerInt;
    public Text m_kLbProgrammer;
    public Text m_kLbGraphicArtist;
    public Text m_kLbSoundDesigner;
    public Text m_kYear;

    public Text m_kEmployeeName;
    public Text m_kEmployeePosition;
    public Text m_kEmployeeProject;
    public Image[] m_akQualityStars;
    public Image[] m_akSpeedStars;
    public Image m_kHappiness;

    public Text m_kServerTitle;
    public Image[] m_akProgressBars;
    public Text[] m_akProgressTexts;

    /// <summary>
    /// Index order matters: initializeServer uses nID into this array, and initializeProgressBars
    /// pairs each entry with the online shop, server and anti-virus share and with the bar and text
    /// at the same index.
    /// </summary>
    private static readonly string[] s_asServices = { "Online shop", "Server", "Anti-virus" };

    public void initTextLabels()
    {
        m_kLbProgrammer.text = Texts.DeveloperOffice("Programmer");
        m_kLbGraphicArtist.text = Texts.DeveloperOffice("Graphic artist");
        m_kLbSoundDesigner.text = Texts.DeveloperOffice("Sound designer");
        // The timeline starts on the current year.
        year(Timeline.Instance.Year);
    }

    public void year(int nYear)
    {
        m_kYear.text = nYear.ToString();
    }

    public void addEmployeeProperties(Employee kEmployee)
    {
        m_kEmployeeName.text = kEmployee.Name;
        // The numeric value of the rank is its Texts.Misc key.
        m_kEmployeePosition.text = Texts.Misc(((int)kEmployee.Position).ToString());
        m_kEmployeeProject.text = kEmployee.AssignedProject;
        showStars(m_akQualityStars, kEmployee.Quality);
        showStars(m_akSpeedStars, kEmployee.Speed);
        // Happiness already runs from 0 to 1, the same range as fillAmount.
        m_kHappiness.fillAmount = kEmployee.Happiness;
    }

    public void resetEmployeeData()
    {
        m_kEmployeeName.text = string.Empty;
        m_kEmployeePosition.text = string.Empty;
        m_kEmployeeProject.text = string.Empty;
        // Zero stars gives every image the empty-star sprite.
        showStars(m_akQualityStars, 0);
        showStars(m_akSpeedStars, 0);
        m_kHappiness.fillAmount = 0f;
    }

    private static void showStars(Image[] akStars, int nStars)
    {
        for (int i = 0; i < akStars.Length; i++)
            akStars[i].sprite = Tools.loadRessource<Sprite>(i < nStars ? Defines.Employees.StarPath : Defines.Employees.EmptyStarPath);
    }

    /// <summary>The sub panel nID of the server room: its service.</summary>
    public void initializeServer(int nID)
    {
        // nID must be 0, 1 or 2; any other value is out of range for the array.
        m_kServerTitle.text = Texts.DeveloperOffice(s_asServices[nID]);
        initializeProgressBars();
    }

    /// <summary>Each service's capacity, from 0 to 100 %.</summary>
    public void initializeProgressBars()
    {
        // The order here must match s_asServices.
        float[] afShares = { GameData.Instance.PercentageOnlineShop, GameData.Instance.PercentageServer, GameData.Instance.PercentageAntiVirus };
        for (int i = 0; i < afShares.Length; i++)
        {
            m_akProgressBars[i].fillAmount = afShares[i];
            // A share of 0.456 shows as "...: 46 %", because the "0" format rounds to a whole
            // number.
            m_akProgressTexts[i].text = Texts.DeveloperOffice(s_asServices[i]) + ": " + (afShares[i] * 100f).ToString("0") + " %";
        }
    }

    public void deinitializeServer()
    {
        // Only the texts are cleared; the bars keep their last fill.
        m_kServerTitle.text = string.Empty;
        foreach (Text kText in m_akProgressTexts)
            kText.text = string.Empty;
    }
}
