using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Technology and feature tables for six categories, built once from the data parsers. Lookups
/// return the shared instances held in these lists, not copies.
/// </summary>
[System.Serializable]
public class NewTechnologyData {
    private Parser m_kLocalizationParser;
    private Parser m_kDataParser_Browser;
    private Parser m_kDataParser_Controls;
    private Parser m_kDataParser_Graphic;
    private Parser m_kDataParser_Misc;
    private Parser m_kDataParser_Multiplayer;
    private Parser m_kDataParser_Sound;
    private List<NewTechnology> m_kTechnologies_Browser;
    private List<NewTechnology> m_kTechnologies_Controls;
    private List<NewTechnology> m_kTechnologies_Graphic;
    private List<NewTechnology> m_kTechnologies_Misc;
    private List<NewTechnology> m_kTechnologies_Multiplayer;
    private List<NewTechnology> m_kTechnologies_Sound;
    private List<NewTechnology> m_kFeatures_Browser;
    private List<NewTechnology> m_kFeatures_Controls;
    private List<NewTechnology> m_kFeatures_Graphic;
    private List<NewTechnology> m_kFeatures_Misc;
    private List<NewTechnology> m_kFeatures_Multiplayer;
    private List<NewTechnology> m_kFeatures_Sound;

	  /// <summary>
	  /// The parsers must be stored before the initialize calls, because initialize reads them.
	  /// Every parser must be non-null, since all twelve lists are built here.
	  /// </summary>
	  public NewTechnologyData(Parser kLocalizationParser, Parser kDataParserBrowser, Parser kDataParserControls, Parser kDataParserGraphic, Parser kDataParserMisc, Parser kDataParserMultiplayer, Parser kDataParserSound)
    {
        m_kLocalizationParser = kLocalizationParser;
        m_kDataParser_Browser = kDataParserBrowser;
        m_kDataParser_Controls = kDataParserControls;
        m_kDataParser_Graphic = kDataParserGraphic;
        m_kDataParser_Misc = kDataParserMisc;
        m_kDataParser_Multiplayer = kDataParserMultiplayer;
        m_kDataParser_Sound = kDataParserSound;
        // Technologies are rows whose first column contains "."; features are rows whose first
        // column contains "-". The third argument of NewTechnology is true only for the feature
        // lists.
        this.m_kTechnologies_Browser = this.initialize(FeatureTechnology.Browser, true);
        this.m_kTechnologies_Controls = this.initialize(FeatureTechnology.Controls, true);
        this.m_kTechnologies_Graphic = this.initialize(FeatureTechnology.Graphic, true);
        this.m_kTechnologies_Misc = this.initialize(FeatureTechnology.Misc, true);
        this.m_kTechnologies_Multiplayer = this.initialize(FeatureTechnology.Multiplayer, true);
        this.m_kTechnologies_Sound = this.initialize(FeatureTechnology.Sound, true);
        this.m_kFeatures_Browser = this.initialize(FeatureTechnology.Browser, false);
        this.m_kFeatures_Controls = this.initialize(FeatureTechnology.Controls, false);
        this.m_kFeatures_Graphic = this.initialize(FeatureTechnology.Graphic, false);
        this.m_kFeatures_Misc = this.initialize(FeatureTechnology.Misc, false);
        this.m_kFeatures_Multiplayer = this.initialize(FeatureTechnology.Multiplayer, false);
        this.m_kFeatures_Sound = this.initialize(FeatureTechnology.Sound, false);
    }

    /// <summary>
    /// Returns the parser rows for one category in table order. Rows whose ID holds "." are
    /// technologies and rows whose ID holds "-" are features. An enum value not handled here gives
    /// an empty list.
    /// </summary>
    private List<string[]> allData(FeatureTechnology eTechnology, bool bIsTechnology = true)
    {
        List<string[]> list = new List<string[]>();
        // The feature marker is the default. The technology marker replaces it when bIsTechnology
        // is set.
        string str = "-";
        if (bIsTechnology)
        {
            str = ".";
        }
        switch (eTechnology)
        {
        case FeatureTechnology.Graphic:
            for (int i = 0; i < this.m_kDataParser_Graphic.rows(); i++)
            {
                if (this.m_kDataParser_Graphic.getRowFromListID(i)[0].Contains(str))
                {
                    list.Add(this.m_kDataParser_Graphic.getRowFromListID(i));
                }
            }
            break;

        case FeatureTechnology.Controls:
            for (int j = 0; j < this.m_kDataParser_Controls.rows(); j++)
            {
                if (this.m_kDataParser_Controls.getRowFromListID(j)[0].Contains(str))
                {
                    list.Add(this.m_kDataParser_Controls.getRowFromListID(j));
                }
            }
            break;

        case FeatureTechnology.Sound:
            for (int k = 0; k < this.m_kDataParser_Sound.rows(); k++)
            {
                if (this.m_kDataParser_Sound.getRowFromListID(k)[0].Contains(str))
                {
                    list.Add(this.m_kDataParser_Sound.getRowFromListID(k));
                }
            }
            break;

        case FeatureTechnology.Multiplayer:
            for (int m = 0; m < this.m_kDataParser_Multiplayer.rows(); m++)
            {
                if (this.m_kDataParser_Multiplayer.getRowFromListID(m)[0].Contains(str))
                {
                    list.Add(this.m_kDataParser_Multiplayer.getRowFromListID(m));
                }
            }
            break;

        case FeatureTechnology.Browser:
            for (int n = 0; n < this.m_kDataParser_Browser.rows(); n++)
            {
                if (this.m_kDataParser_Browser.getRowFromListID(n)[0].Contains(str))
                {
                    list.Add(this.m_kDataParser_Browser.getRowFromListID(n));
                }
            }
            break;

        case FeatureTechnology.Misc:
            for (int num6 = 0; num6 < this.m_kDataParser_Misc.rows(); num6++)
            {
                if (this.m_kDataParser_Misc.getRowFromListID(num6)[0].Contains(str))
                {
                    list.Add(this.m_kDataParser_Misc.getRowFromListID(num6));
                }
            }
            break;
        }
        return list;
    }

    /// <summary>
    /// Localized names in the same order as allData. The name is read from column Language + 1 of
    /// the localization table.
    /// </summary>
    private List<string> allNames(FeatureTechnology eTechnology, bool bIsTechnology = true)
    {
        List<string[]> list = this.allData(eTechnology, bIsTechnology);
        List<string> list2 = new List<string>();
        for (int i = 0; i < list.Count; i++)
        {
			list2.Add(this.m_kLocalizationParser.text(list[i][0].ToString(), GameData.Instance.Language + 1));
		}
        
        return list2;
    }

    /// <summary>
    /// Builds one NewTechnology per matching row. The loop bound comes from allNames, which has the
    /// same count as allData. allData is re-run on every pass, so the cost grows with the square of
    /// the row count.
    /// </summary>
    private List<NewTechnology> initialize(FeatureTechnology eTechnology, bool bInitializeTechnology = true)
    {
        List<NewTechnology> list = new List<NewTechnology>();
        for (int i = 0; i < this.allNames(eTechnology, bInitializeTechnology).Count; i++)
        {
            list.Add(new NewTechnology(this.allData(eTechnology, bInitializeTechnology)[i], eTechnology, !bInitializeTechnology));
        }
        return list;
    }

    /// <summary>
    /// Fires only in January, and only for technologies whose column 1 equals the current year as a
    /// string. The text must match exactly, so "1990" matches but " 1990" does not. Nothing here
    /// records the release, so each call during January announces again.
    /// </summary>
    public void newReleases(FeatureTechnology eTechnology)
    {
        List<string[]> list = this.allData(eTechnology, true);
        for (int i = 0; i < list.Count; i++)
        {
            if ((list[i][1] == Timeline.Instance.Year.ToString()) && (Timeline.Instance.Month == 1))
            {
                // The GameManager is looked up for each matching row, not once per call.
                GameManager manager = Tools.findGameObject<GameManager>("GameManager");
                manager.releaseTechnology(this.m_kLocalizationParser.text(list[i][0], GameData.Instance.Language + 1));
            }
        }
    }
	  /// <summary>
	  /// Availability compares only the year; the month is ignored. A technology dated 1990 is
	  /// available from January 1990. Unknown categories give an empty list.
	  /// </summary>
	  public List<NewTechnology> getAvailableTechnology(FeatureTechnology eTechnology)
    {
        List<NewTechnology> list = new List<NewTechnology>();
        switch (eTechnology)
        {
            case FeatureTechnology.Graphic:
                foreach (NewTechnology technology in this.m_kTechnologies_Graphic)
                {
                    if (technology.Year <= Timeline.Instance.Year)
                    {
                        list.Add(technology);
                    }
                }
                return list;

            case FeatureTechnology.Controls:
                foreach (NewTechnology technology2 in this.m_kTechnologies_Controls)
                {
                    if (technology2.Year <= Timeline.Instance.Year)
                    {
                        list.Add(technology2);
                    }
                }
                return list;

            case FeatureTechnology.Sound:
                foreach (NewTechnology technology3 in this.m_kTechnologies_Sound)
                {
                    if (technology3.Year <= Timeline.Instance.Year)
                    {
                        list.Add(technology3);
                    }
                }
                return list;

            case FeatureTechnology.Multiplayer:
                foreach (NewTechnology technology4 in this.m_kTechnologies_Multiplayer)
                {
                    if (technology4.Year <= Timeline.Instance.Year)
                    {
                        list.Add(technology4);
                    }
                }
                return list;

            case FeatureTechnology.Browser:
                foreach (NewTechnology technology5 in this.m_kTechnologies_Browser)
                {
                    if (technology5.Year <= Timeline.Instance.Year)
                    {
                        list.Add(technology5);
                    }
                }
                return list;

            case FeatureTechnology.Misc:
                {
                    foreach (NewTechnology technology6 in this.m_kTechnologies_Misc)
                    {
                        if (technology6.Year <= Timeline.Instance.Year)
                        {
                            list.Add(technology6);
                        }
                    }
                    return list;
                }
        }
        return list;
    }

    /// <summary>
    /// True when any available technology is missing from Researched by ID. It is also true when
    /// any feature already usable with such a technology is missing under the composite key
    /// "techID+featureID". An empty category gives false.
    /// </summary>
    public bool isTechnologyUnexplored(FeatureTechnology eTechnology)
    {
        List<NewTechnology> list = this.getAvailableTechnology(eTechnology);
        List<NewTechnology> list2 = new List<NewTechnology>();
        foreach (NewTechnology technology in list)
        {
            NewTechnology kTech = technology;
            if (GameData.Instance.Researched.FindAll(((NewTechnology o) => o.ID == kTech.ID)).Count <= 0)
            {
                return true;
            }
            // list2 is replaced by the next line anyway; the Clear only empties the list returned
            // on the previous pass.
            list2.Clear();
            list2 = this.getAllAvailableFeatures(kTech);
            foreach (NewTechnology technology2 in list2)
            {
                NewTechnology feature = technology2;
                // Features are recorded per base technology, so the same feature researched for
                // two technologies counts as two entries.
                if (GameData.Instance.Researched.FindAll(((NewTechnology o) => o.ID == (kTech.ID + "+" + feature.ID))).Count <= 0)
                {
                    return true;
                }
            }
        }
        return false;
    }
	/// <summary>
	/// Same feature test as in isTechnologyUnexplored, for one base technology only. It gives false
	/// when the technology has no usable features.
	/// </summary>
	public bool isFeatureUnexplored(NewTechnology kBaseTechnology)
    {
        List<NewTechnology> list = this.getAllAvailableFeatures(kBaseTechnology);
        foreach (NewTechnology technology2 in list)
        {
            NewTechnology feature = technology2;
            if (GameData.Instance.Researched.FindAll(((NewTechnology o) => o.ID == (kBaseTechnology.ID + "+" + feature.ID))).Count <= 0)
            {
                return true;
            }
        }
        return false;
    }

    public List<string> getAvailableTechnologyNames(FeatureTechnology eTechnology)
    {
        List<NewTechnology> list = this.getAvailableTechnology(eTechnology);
        List<string> list2 = new List<string>();
        foreach (NewTechnology technology in list)
        {
            list2.Add(this.getTechnologyNameByID(technology.ID));
        }
        return list2;
    }

    /// <summary>
    /// A feature's Year is an offset from its base technology's year, not a calendar year. For
    /// example, base 1990 plus feature 3 makes the feature usable from 1993. Results follow the
    /// order of kBaseTechnology.Features. An ID listed twice there appears twice in the result.
    /// </summary>
    public List<NewTechnology> getAllAvailableFeatures(NewTechnology kBaseTechnology)
    {
        List<NewTechnology> list = new List<NewTechnology>();
        switch (kBaseTechnology.TechnologyType)
        {
            case FeatureTechnology.Graphic:
                using (List<string>.Enumerator enumerator = kBaseTechnology.Features.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        string feature_ID = enumerator.Current;
                        foreach (NewTechnology technology in this.m_kFeatures_Graphic)
                        {
                            // Only features whose ID appears in the base technology's Features
                            // list are considered.
                            if ((technology.ID == feature_ID) && (kBaseTechnology.Year + technology.Year <= Timeline.Instance.Year))
                            {
                                list.Add(technology);
                            }
                        }
                    }
                    return list;
                }

            case FeatureTechnology.Controls:
                using (List<string>.Enumerator enumerator2 = kBaseTechnology.Features.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        string str2 = enumerator2.Current;
                        foreach (NewTechnology technology2 in this.m_kFeatures_Controls)
                        {
                            if ((technology2.ID == str2) && (kBaseTechnology.Year + technology2.Year <= Timeline.Instance.Year))
                            {
                                list.Add(technology2);
                            }
                        }
                    }
                    return list;
                }

            case FeatureTechnology.Sound:
                using (List<string>.Enumerator enumerator3 = kBaseTechnology.Features.GetEnumerator())
                {
                    while (enumerator3.MoveNext())
                    {
                        string feature_ID = enumerator3.Current;
                        foreach (NewTechnology technology3 in this.m_kFeatures_Sound)
                        {
                            if ((technology3.ID == feature_ID) && (kBaseTechnology.Year + technology3.Year <= Timeline.Instance.Year))
                            {
                                list.Add(technology3);
                            }
                        }
                    }
                    return list;
                }

            case FeatureTechnology.Multiplayer:
                using (List<string>.Enumerator enumerator4 = kBaseTechnology.Features.GetEnumerator())
                {
                    while (enumerator4.MoveNext())
                    {
                        string str4 = enumerator4.Current;
                        foreach (NewTechnology technology4 in this.m_kFeatures_Multiplayer)
                        {
                            if ((technology4.ID == str4) && (kBaseTechnology.Year + technology4.Year <= Timeline.Instance.Year))
                            {
                                list.Add(technology4);
                            }
                        }
                    }
                    return list;
                }

            case FeatureTechnology.Browser:
                using (List<string>.Enumerator enumerator5 = kBaseTechnology.Features.GetEnumerator())
                {
                    while (enumerator5.MoveNext())
                    {
                        string feature_ID = enumerator5.Current;
                        foreach (NewTechnology technology5 in this.m_kFeatures_Browser)
                        {
                            if ((technology5.ID == feature_ID) && (kBaseTechnology.Year + technology5.Year <= Timeline.Instance.Year))
                            {
                                list.Add(technology5);
                            }
                        }
                    }
                    return list;
                }

            case FeatureTechnology.Misc:
                {
                    using (List<string>.Enumerator enumerator6 = kBaseTechnology.Features.GetEnumerator())
                    {
                        while (enumerator6.MoveNext())
                        {
                            string str6 = enumerator6.Current;
                            foreach (NewTechnology technology6 in this.m_kFeatures_Misc)
                            {
                                if ((technology6.ID == str6) && (kBaseTechnology.Year + technology6.Year <= Timeline.Instance.Year))
                                {
                                    list.Add(technology6);
                                }
                            }
                        }
                        return list;
                    }
                }
        }
        return list;
    }

    /// <summary>
    /// Returns the names of usable features the player owns for this base technology. Matching is
    /// done by localized name, not by ID, on Researched entries flagged IsFeature and Own. Such
    /// entries must contain a '+', or index [1] throws. The same name can be added more than once
    /// when several entries match.
    /// </summary>
    public List<string> getAvailableFeatureNames(NewTechnology kBaseTechnology)
    {
        List<NewTechnology> list = this.getAllAvailableFeatures(kBaseTechnology);
        List<string> list2 = new List<string>();
        foreach (NewTechnology technology in list)
        {
            foreach (NewTechnology technology2 in GameData.Instance.Researched)
            {
                // IsFeature is tested first, so the '+' split only runs on feature entries.
                if (((technology2.IsFeature && (this.getTechnologyNameByID(kBaseTechnology.ID) == this.getTechnologyNameByID(technology2.ID.Split(new char[] { '+' })[0]))) && (this.getTechnologyNameByID(technology.ID) == this.getTechnologyNameByID(technology2.ID.Split(new char[] { '+' })[1]))) && technology2.Own)
                {
                    list2.Add(this.getTechnologyNameByID(technology.ID));
                }
            }
        }
        return list2;
    }

    /// <summary>
    /// Unlike getAvailableFeatureNames, this ignores ownership and lists every usable feature.
    /// </summary>
    public List<string> getAllAvailableFeatureNames(NewTechnology kBaseTechnology)
    {
        List<NewTechnology> list = this.getAllAvailableFeatures(kBaseTechnology);
        List<string> list2 = new List<string>();
        foreach (NewTechnology technology in list)
        {
            list2.Add(this.getTechnologyNameByID(technology.ID));
        }
        return list2;
    }

    /// <summary>
    /// Walks only the technology lists, in a fixed category order: Graphic, Controls, Sound,
    /// Multiplayer, Browser, Misc. The year test matches getAvailableTechnology. bWithoutFeatures
    /// additionally drops entries flagged IsFeature.
    /// </summary>
    public List<NewTechnology> getAllAvailableTechnology(bool bWithoutFeatures = false)
    {
        List<NewTechnology> list = new List<NewTechnology>();
        foreach (NewTechnology technology in this.m_kTechnologies_Graphic)
        {
            if (technology.Year <= Timeline.Instance.Year)
            {
                if (bWithoutFeatures)
                {
                    if (!technology.IsFeature)
                    {
                        list.Add(technology);
                    }
                }
                else
                {
                    list.Add(technology);
                }
            }
        }
        foreach (NewTechnology technology2 in this.m_kTechnologies_Controls)
        {
            if (technology2.Year <= Timeline.Instance.Year)
            {
                if (bWithoutFeatures)
                {
                    if (!technology2.IsFeature)
                    {
                        list.Add(technology2);
                    }
                    continue;
                }
                list.Add(technology2);
            }
        }
        foreach (NewTechnology technology3 in this.m_kTechnologies_Sound)
        {
            if (technology3.Year <= Timeline.Instance.Year)
            {
                if (bWithoutFeatures)
                {
                    if (!technology3.IsFeature)
                    {
                        list.Add(technology3);
                    }
                    continue;
                }
                list.Add(technology3);
            }
        }
        foreach (NewTechnology technology4 in this.m_kTechnologies_Multiplayer)
        {
            if (technology4.Year <= Timeline.Instance.Year)
            {
                if (bWithoutFeatures)
                {
                    if (!technology4.IsFeature)
                    {
                        list.Add(technology4);
                    }
                    continue;
                }
                list.Add(technology4);
            }
        }
        foreach (NewTechnology technology5 in this.m_kTechnologies_Browser)
        {
            if (technology5.Year <= Timeline.Instance.Year)
            {
                if (bWithoutFeatures)
                {
                    if (!technology5.IsFeature)
                    {
                        list.Add(technology5);
                    }
                    continue;
                }
                list.Add(technology5);
            }
        }
        foreach (NewTechnology technology6 in this.m_kTechnologies_Misc)
        {
            if (technology6.Year <= Timeline.Instance.Year)
            {
                if (bWithoutFeatures)
                {
                    if (!technology6.IsFeature)
                    {
                        list.Add(technology6);
                    }
                    continue;
                }
                list.Add(technology6);
            }
        }
        return list;
    }

    /// <summary>
    /// An ID with "-" is looked up in the feature tables, and any other ID in the technology
    /// tables. The text before the first separator picks the category; note the prefix is
    /// "Control", not "Controls". Returns null when the prefix is unknown or no entry has the exact
    /// ID.
    /// </summary>
    public NewTechnology getTechnologyDataByID(string sID)
    {
        if (sID.Contains("-"))
        {
            // A composite "tech+feature" key is cut to the feature after the '+' before the category
            // prefix is read.
            if (sID.Contains("+"))
            {
                sID = sID.Split(new char[] { '+' })[1];
            }
			string text1 = sID.Split (new char[]{ '-' })[0];
                switch (text1)
                {
                case "Browser":
                {
                    using (List<NewTechnology>.Enumerator enumerator = this.m_kFeatures_Browser.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                                NewTechnology current = enumerator.Current;
                                if (current.ID == sID)
                                {
                                    return current;
                                }
                            }
                    }
                    break;
                    }

                case "Control":
                    {
                        using (List<NewTechnology>.Enumerator enumerator2 = this.m_kFeatures_Controls.GetEnumerator())
                        {
                            while (enumerator2.MoveNext())
                            {
                                NewTechnology technology2 = enumerator2.Current;
                                if (technology2.ID == sID)
                                {
                                    return technology2;
                                }
                            }
                        }
                        break;
                    }

                case "Graphic":
                    {
                        using (List<NewTechnology>.Enumerator enumerator3 = this.m_kFeatures_Graphic.GetEnumerator())
                        {
                            while (enumerator3.MoveNext())
                            {
                                NewTechnology technology3 = enumerator3.Current;
                                if (technology3.ID == sID)
                                {
                                    return technology3;
                                }
                            }
                        }
                        break;
                    }

                case "Misc":
                    {
                        using (List<NewTechnology>.Enumerator enumerator4 = this.m_kFeatures_Misc.GetEnumerator())
                        {
                            while (enumerator4.MoveNext())
                            {
                                NewTechnology technology4 = enumerator4.Current;
                                if (technology4.ID == sID)
                                {
                                    return technology4;
                                }
                            }
                        }
                        break;
                    }

                case "Multiplayer":
                    {
                        using (List<NewTechnology>.Enumerator enumerator5 = this.m_kFeatures_Multiplayer.GetEnumerator())
                        {
                            while (enumerator5.MoveNext())
                            {
                                NewTechnology technology5 = enumerator5.Current;
                                if (technology5.ID == sID)
                                {
                                    return technology5;
                                }
                            }
                        }
                        break;
                    }

                case "Sound":
                    {
                        using (List<NewTechnology>.Enumerator enumerator6 = this.m_kFeatures_Sound.GetEnumerator())
                        {
                            while (enumerator6.MoveNext())
                            {
                                NewTechnology technology6 = enumerator6.Current;
                                if (technology6.ID == sID)
                                {
                                    return technology6;
                                }
                            }
                        }
                        break;
                    }
            }
        }
        else
        {
			string text2 = sID.Split (new char[]{ '.' })[0];
                switch (text2)
                {
                 
                    case "Browser":
                             {
                                    using (List<NewTechnology>.Enumerator enumerator7 = this.m_kTechnologies_Browser.GetEnumerator())
                                    {
                                        while (enumerator7.MoveNext())
                                        {
                                            NewTechnology technology7 = enumerator7.Current;
                                            if (technology7.ID == sID)
                                            {
                                                return technology7;
                                            }
                                        }
                                    }
                                    break;
                             }

                        case "Control":
                             {
                        using (List<NewTechnology>.Enumerator enumerator8 = this.m_kTechnologies_Controls.GetEnumerator())
                        {
                            while (enumerator8.MoveNext())
                            {
                                NewTechnology technology8 = enumerator8.Current;
                                if (technology8.ID == sID)
                                {
                                    return technology8;
                                }
                            }
                        }
                        break;
                     }

                        case "Graphic":
                                {
                        using (List<NewTechnology>.Enumerator enumerator9 = this.m_kTechnologies_Graphic.GetEnumerator())
                        {
                            while (enumerator9.MoveNext())
                            {
                                NewTechnology technology9 = enumerator9.Current;
                                if (technology9.ID == sID)
                                {
                                    return technology9;
                                }
                            }
                        }
                        break;
                        }

                            case "Misc":
                                {
                        using (List<NewTechnology>.Enumerator enumerator10 = this.m_kTechnologies_Misc.GetEnumerator())
                        {
                            while (enumerator10.MoveNext())
                            {
                                NewTechnology technology10 = enumerator10.Current;
                                if (technology10.ID == sID)
                                {
                                    return technology10;
                                }
                            }
                        }
                        break;
                    }

                            case "Multiplayer":
                        {
                        using (List<NewTechnology>.Enumerator enumerator11 = this.m_kTechnologies_Multiplayer.GetEnumerator())
                        {
                            while (enumerator11.MoveNext())
                            {
                                NewTechnology technology11 = enumerator11.Current;
                                if (technology11.ID == sID)
                                {
                                    return technology11;
                                }
                            }
                        }
                        break;
                    }

                            case "Sound":
                        {
                        using (List<NewTechnology>.Enumerator enumerator12 = this.m_kTechnologies_Sound.GetEnumerator())
                        {
                            while (enumerator12.MoveNext())
                            {
                                NewTechnology technology12 = enumerator12.Current;
                                if (technology12.ID == sID)
                                {
                                    return technology12;
                                }
                            }
                        }
                        break;
                    }
                        // In the technology branch an unknown prefix returns at once. The feature
                        // branch instead breaks out and falls through to the final null.
                        default:
                        return null;
                }
        }
        return null;
    }

    /// <summary>
    /// Linear scan of the localization table in the current language column. The first row whose
    /// name matches wins. The ID in column 0 is then resolved by getTechnologyDataByID, and null is
    /// returned if no name matches.
    /// </summary>
    public NewTechnology getTechnologyDataByName(string sName)
    {
        for (int i = 0; i <= (this.m_kLocalizationParser.rows() - 1); i++)
        {
			string text1 = this.m_kLocalizationParser.getRowFromListID(i) [GameData.Instance.Language + 1];
				if ( text1 == sName)
            {
                return this.getTechnologyDataByID(this.m_kLocalizationParser.getRowFromListID(i)[0]);
            }
        }
        return null;
    }

    /// <summary>
    /// Short name, read from column Language + 1.
    /// </summary>
    public string getTechnologyNameByID(string sID)
    {     
			return this.m_kLocalizationParser.text(sID, GameData.Instance.Language + 1);
     }
	
    /// <summary>
    /// Description, read from column Language + 6. Language is assumed to fit the column layout of
    /// the localization table.
    /// </summary>
    public string getTechnologyDescriptionByID(string sID)
    {
			return this.m_kLocalizationParser.text(sID, GameData.Instance.Language + 6);
    }
}
