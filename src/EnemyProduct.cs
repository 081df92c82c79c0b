/*
 * Holds a rival's game as fixed values; private setters and private fields leave it unchanged
 * after construction. Its query methods have the same names and meaning as those of Game and Box,
 * so the yearly charts can rank rival games and the studio's boxes side by side. Quality is the
 * given quality reduced by the bug percent, and the rating comes from the shared Game.rating
 * formula.
 */
using System;

/// <summary>
/// A rival's game on the market, with the values that reviews rate it by (percents for quality,
/// technology and bugs).
/// </summary>
[Serializable]
public class EnemyProduct
{
    public string Name { get; private set; }
    public string CompanyName { get; private set; }
    public Genre Genre { get; private set; }
    public ProductPlatform Platform { get; private set; }
    public int System { get; private set; }
    public int Resolution { get; private set; }
    public int Languages { get; private set; }
    public float Bugs { get; private set; }
    public int Year { get; private set; }

    private float m_fQuality;
    private float m_fTechnology;
    private bool m_bCopyProtection;
    private bool m_bMultiplayer;
    private string m_sLicense;

    public EnemyProduct(string sName, string sCompanyName, Genre eGenre, ProductPlatform ePlatform, int nSystem, int nResolution, int nLanguages,
        float fBugs, float fQuality, float fTechnology, bool bCopyProtection, bool bMultiplayer, string sLicense, int nYear)
    {
        Name = sName;
        CompanyName = sCompanyName;
        Genre = eGenre;
        Platform = ePlatform;
        System = nSystem;
        Resolution = nResolution;
        Languages = nLanguages;
        Bugs = fBugs;
        m_fQuality = fQuality;
        m_fTechnology = fTechnology;
        m_bCopyProtection = bCopyProtection;
        m_bMultiplayer = bMultiplayer;
        m_sLicense = sLicense;
        Year = nYear;
    }

    public float calculateGameQuality()
    {
        // A quality of 80 with 10 % bugs gives 80 × 0.9 = 72.
        return Math.Clamp(m_fQuality * (1f - Bugs / 100f), 0f, 100f);
    }

    public float calculateGameRating()
    {
        // Bugs lower the result twice: once through calculateGameQuality and again through the
        // rating's own deduction.
        return Game.rating(calculateGameQuality(), m_fTechnology, Resolution, Languages, Bugs);
    }

    public bool getHighResolution()
    {
        // Resolution step 2 is the highest, so only it counts as high resolution.
        return Resolution >= 2;
    }

    public float getTechnology()
    {
        return m_fTechnology;
    }

    public bool getCopyProtection()
    {
        return m_bCopyProtection;
    }

    public bool getMultiplayer()
    {
        return m_bMultiplayer;
    }

    public string getLicense()
    {
        return m_sLicense;
    }
}
