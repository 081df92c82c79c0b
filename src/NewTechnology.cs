using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

/// <summary>
/// A technology or a feature of a technology, built from a row of its category's data table
/// (columns as Defines.Technologies). A feature's Year is added to its technology's year.
/// Popularity holds "year:value" pairs (value 0-100); Requirements and Features hold IDs.
/// </summary>
[Serializable]
public class NewTechnology
{
    public string ID { get; private set; }
    public FeatureTechnology TechnologyType { get; private set; }
    public bool IsFeature { get; private set; }
    public int Year { get; private set; }
    public int ProductionDays { get; private set; }
    public int Costs { get; private set; }
    public int CostsReducePerMonth { get; private set; }
    public int CostsMinimum { get; private set; }
    public List<string> Popularity { get; private set; }
    public float ShareProgramming { get; private set; }
    public float ShareGraphic { get; private set; }
    public float ShareSound { get; private set; }
    public List<string> Requirements { get; private set; }
    public List<string> Features { get; private set; }

    public bool Own { get; set; }
    public bool InResearch { get; set; }
    public DateTime ResearchStartDate { get; set; }

    public NewTechnology(string[] asRow, FeatureTechnology eTechnologyType, bool bIsFeature)
    {
        ID = asRow[0];
        TechnologyType = eTechnologyType;
        IsFeature = bIsFeature;
        Year = int.Parse(asRow[Defines.Technologies.Year]);
        ProductionDays = int.Parse(asRow[Defines.Technologies.ProductionDays]);
        Costs = int.Parse(asRow[Defines.Technologies.Costs]);
        CostsReducePerMonth = int.Parse(asRow[Defines.Technologies.CostsReduce]);
        CostsMinimum = int.Parse(asRow[Defines.Technologies.MinimumCosts]);
        Popularity = splitCell(asRow[Defines.Technologies.Popularity]);
        ShareProgramming = float.Parse(asRow[Defines.Technologies.ProgrammingShare], CultureInfo.InvariantCulture);
        ShareGraphic = float.Parse(asRow[Defines.Technologies.GraphicShare], CultureInfo.InvariantCulture);
        ShareSound = float.Parse(asRow[Defines.Technologies.SoundShare], CultureInfo.InvariantCulture);
        Requirements = splitCell(asRow[Defines.Technologies.Require]);
        Features = splitCell(asRow[Defines.Technologies.Features]);
    }

    /// <summary>
    /// A copy under another ID (a researched feature is kept as "technology+feature"); research
    /// state starts anew.
    /// </summary>
    public NewTechnology(string sID, NewTechnology kTemplate)
    {
        ID = sID;
        TechnologyType = kTemplate.TechnologyType;
        IsFeature = kTemplate.IsFeature;
        Year = kTemplate.Year;
        ProductionDays = kTemplate.ProductionDays;
        Costs = kTemplate.Costs;
        CostsReducePerMonth = kTemplate.CostsReducePerMonth;
        CostsMinimum = kTemplate.CostsMinimum;
        Popularity = new List<string>(kTemplate.Popularity);
        ShareProgramming = kTemplate.ShareProgramming;
        ShareGraphic = kTemplate.ShareGraphic;
        ShareSound = kTemplate.ShareSound;
        Requirements = new List<string>(kTemplate.Requirements);
        Features = new List<string>(kTemplate.Features);
    }

    /// <summary>A comma-separated cell; an empty cell or "0" gives no entries.</summary>
    private static List<string> splitCell(string sCell)
    {
        return sCell.Split(',').Select(s => s.Trim()).Where(s => s.Length != 0 && s != "0").ToList();
    }
}
