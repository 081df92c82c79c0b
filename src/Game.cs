using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A game project. Stars are the points given to each aspect of the concept (up to
/// Defines.Employees.MaxQuality each), Resolution runs from 0 (retro) to 2 (HD), Bugs is a percent,
/// and Platforms maps (int)ProductPlatform to the systems of that platform.
/// </summary>
public class Game : Product
{
    public Genre Genre { get; set; }
    public Budget Budget { get; set; }
    public int[] Stars { get; set; }
    public int Resolution { get; set; }
    public int Languages { get; set; }
    public Dictionary<int, List<int>> Platforms { get; set; }
    public Engine Engine { get; set; }
    public float BetaTest { get; set; }
    public float Bugs { get; set; }
    public License License { get; set; }
    public Contract Publisher { get; set; }
    public DateTime PublishingDate { get; set; }
    public Game Predecessor { get; set; }
    public float fIncomeContract;

    public Game(string sName) : base(sName)
    {
        Stars = new int[0];
        Languages = 1;
        Platforms = new Dictionary<int, List<int>>();
        Engine = new Engine(string.Empty);
    }

    /// <summary>The beta test takes the last BetaTest days of the production.</summary>
    public override void update()
    {
        if (State == State.Production && !InBetaPhase && Timeline.Instance.Time >= StartProductionDate.AddDays(productionDays() - BetaTest))
        {
            State = State.BetaPhase;
            InBetaPhase = true;
            Tools.findGameObject<GameManager>("GameManager").startBetaPhase(this);
        }
        base.update();
    }

    public override float productionDays()
    {
        return ProjectTime.calculate_ProductionDays(this, Programmers, GraphicArtist, SoundDesigner);
    }

    /// <summary>
    /// The concept's share of the possible stars in percent, scaled by the budget (Low 0.8,
    /// Middle 0.9, High 1.0) and lowered by the bugs.
    /// </summary>
    public float calculateGameQuality()
    {
        if (Stars.Length == 0)
            return 0f;
        float fStars = Stars.Sum() / (float)(Stars.Length * Defines.Employees.MaxQuality);
        float fBudget = Budget == Budget.High ? 1.0f : (Budget == Budget.Middle ? 0.9f : 0.8f);
        return Math.Clamp(fStars * fBudget * 100f * (1f - Bugs / 100f), 0f, 100f);
    }

    /// <summary>The rating from 0 to 1 that reviews give.</summary>
    public float calculateGameRating()
    {
        return rating(calculateGameQuality(), getTechnology(), Resolution, Languages, Bugs);
    }

    /// <summary>
    /// The rating from 0 to 1 of a product with these values: quality and technology percents
    /// weigh most, resolution and languages add, bugs take off.
    /// </summary>
    public static float rating(float fQuality, float fTechnology, int nResolution, int nLanguages, float fBugs)
    {
        float fRating = 0.6f * fQuality / 100f + 0.2f * fTechnology / 100f + 0.1f * nResolution / 2f
            + 0.1f * Math.Min(nLanguages, 5) / 5f - 0.5f * fBugs / 100f;
        return Math.Clamp(fRating, 0f, 1f);
    }

    public bool getHighResolution()
    {
        return Resolution >= 2;
    }

    /// <summary>How up to date the technologies are: their mean popularity (0-100) in the year of release.</summary>
    public float getTechnology()
    {
        if (Technologies.Count == 0)
            return 0f;
        int nYear = releaseDate().Year;
        return (float)Technologies.Average(t => popularity(t, nYear));
    }

    /// <summary>The last "year:value" pair of the technology not after the year; 0 before its first.</summary>
    private static int popularity(NewTechnology kTechnology, int nYear)
    {
        int nValue = 0;
        foreach (string sPair in kTechnology.Popularity)
            if (int.Parse(sPair.Split(':')[0]) <= nYear)
                nValue = int.Parse(sPair.Split(':')[1]);
        return nValue;
    }

    /// <summary>Copy protection schemes are technologies of the Misc category.</summary>
    public bool getCopyProtection()
    {
        return Technologies.Exists(t => t.TechnologyType == FeatureTechnology.Misc);
    }

    public bool getMultiplayer()
    {
        return Technologies.Exists(t => t.TechnologyType == FeatureTechnology.Multiplayer);
    }

    /// <summary>The licence's name, or "NONE".</summary>
    public string getLicense()
    {
        return License != null ? License.sName : "NONE";
    }

    /// <summary>When the game came out: its publishing date, else the planned end of its production.</summary>
    public DateTime releaseDate()
    {
        if (PublishingDate != default(DateTime))
            return PublishingDate;
        return StartProductionDate.AddDays(ProjectTime.calculate_ProductionDays(this, Programmers, GraphicArtist, SoundDesigner));
    }
}
