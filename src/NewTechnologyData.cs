/*
 * Builds a catalog of technologies and features for six categories from six data tables when the
 * object is constructed, then answers game queries against it using the current timeline year and
 * the researched entries in game data. Rows whose key holds a '.' become technologies, and rows
 * whose key holds a '-' become features. A technology is available once its year is reached; a
 * feature is available once its base technology's year plus the feature's own year is reached.
 * Research of a feature is recorded under the key technology ID, '+', feature ID. Display names
 * come from localization column Language + 1.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class NewTechnologyData {
    /// <summary>
    /// Shared by every category; column 0 holds the entry ID, and column Language + 1 holds the
    /// display name.
    /// </summary>
    private Parser m_kLocalizationParser;
    /// <summary>
    /// One data table per category; allData reads rows from whichever table matches the category it
    /// is asked for.
    /// </summary>
    private Parser m_kDataParser_Browser;
    private Parser m_kDataParser_Controls;
    private Parser m_kDataParser_Graphic;
    private Parser m_kDataParser_Misc;
    private Parser m_kDataParser_Multiplayer;
    private Parser m_kDataParser_Sound;
    /// <summary>
    /// Technology lists, one per category, filled once in the constructor from rows marked '.' and
    /// not rebuilt afterwards.
    /// </summary>
    private List<NewTechnology> m_kTechnologies_Browser;
    private List<NewTechnology> m_kTechnologies_Controls;
    private List<NewTechnology> m_kTechnologies_Graphic;
    private List<NewTechnology> m_kTechnologies_Misc;
    private List<NewTechnology> m_kTechnologies_Multiplayer;
    private List<NewTechnology> m_kTechnologies_Sound;
    /// <summary>
    /// Feature lists, one per category, filled once in the constructor from rows marked '-'.
    /// </summary>
    private List<NewTechnology> m_kFeatures_Browser;
    private List<NewTechnology> m_kFeatures_Controls;
    private List<NewTechnology> m_kFeatures_Graphic;
    private List<NewTechnology> m_kFeatures_Misc;
    private List<NewTechnology> m_kFeatures_Multiplayer;
    private List<NewTechnology> m_kFeatures_Sound;

	  public NewTechnologyData(Parser kLocalizationParser, Parser kDataParserBrowser, Parser kDataParserControls, Parser kDataParserGraphic, Parser kDataParserMisc, Parser kDataParserMultiplayer, Parser kDataParserSound)
    {
        // The parsers must be stored before the initialize calls below, because initialize reads
        // them through allData; moving the list setup above these assignments would use null
        // parsers.
        m_kLocalizationParser = kLocalizationParser;
        m_kDataParser_Browser = kDataParserBrowser;
        m_kDataParser_Controls = kDataParserControls;
        m_kDataParser_Graphic = kDataParserGraphic;
        m_kDataParser_Misc = kDataParserMisc;
        m_kDataParser_Multiplayer = kDataParserMultiplayer;
        m_kDataParser_Sound = kDataParserSound;
        // Twelve lists in all: each of the six categories is built once as technologies (true) and
        // once as features (false).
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
    /// Returns, in table order, every row of the category's table whose first cell contains the
    /// marker: '.' for technologies, '-' for features. The match is by containment anywhere in the
    /// key, not by position. A category outside the six cases gives an empty list.
    /// </summary>
    private List<string[]> allData(FeatureTechnology eTechnology, bool bIsTechnology = true)
    {
        List<string[]> akRows = new List<string[]>();
        string sMarker = "-";
        if (bIsTechnology)
        {
            sMarker = ".";
        }
        switch (eTechnology)
        {
        case FeatureTechnology.Graphic:
            for (int i = 0; i < this.m_kDataParser_Graphic.rows(); i++)
            {
                // Every row must have at least one cell; indexing [0] on an empty row throws
                // IndexOutOfRangeException.
                if (this.m_kDataParser_Graphic.getRowFromListID(i)[0].Contains(sMarker))
                {
                    akRows.Add(this.m_kDataParser_Graphic.getRowFromListID(i));
                }
            }
            break;

        case FeatureTechnology.Controls:
            for (int i = 0; i < this.m_kDataParser_Controls.rows(); i++)
            {
                if (this.m_kDataParser_Controls.getRowFromListID(i)[0].Contains(sMarker))
                {
                    akRows.Add(this.m_kDataParser_Controls.getRowFromListID(i));
                }
            }
            break;

        case FeatureTechnology.Sound:
            for (int i = 0; i < this.m_kDataParser_Sound.rows(); i++)
            {
                if (this.m_kDataParser_Sound.getRowFromListID(i)[0].Contains(sMarker))
                {
                    akRows.Add(this.m_kDataParser_Sound.getRowFromListID(i));
                }
            }
            break;

        case FeatureTechnology.Multiplayer:
            for (int i = 0; i < this.m_kDataParser_Multiplayer.rows(); i++)
            {
                if (this.m_kDataParser_Multiplayer.getRowFromListID(i)[0].Contains(sMarker))
                {
                    akRows.Add(this.m_kDataParser_Multiplayer.getRowFromListID(i));
                }
            }
            break;

        case FeatureTechnology.Browser:
            for (int i = 0; i < this.m_kDataParser_Browser.rows(); i++)
            {
                if (this.m_kDataParser_Browser.getRowFromListID(i)[0].Contains(sMarker))
                {
                    akRows.Add(this.m_kDataParser_Browser.getRowFromListID(i));
                }
            }
            break;

        case FeatureTechnology.Misc:
            for (int i = 0; i < this.m_kDataParser_Misc.rows(); i++)
            {
                if (this.m_kDataParser_Misc.getRowFromListID(i)[0].Contains(sMarker))
                {
                    akRows.Add(this.m_kDataParser_Misc.getRowFromListID(i));
                }
            }
            break;
        }
        return akRows;
    }

    /// <summary>
    /// Maps the rows chosen by allData, in the same order, to display names by passing each row key
    /// and column Language + 1 to the localization parser, so the list length equals the allData
    /// row count.
    /// </summary>
    private List<string> allNames(FeatureTechnology eTechnology, bool bIsTechnology = true)
    {
        List<string[]> akRows = this.allData(eTechnology, bIsTechnology);
        List<string> asNames = new List<string>();
        for (int i = 0; i < akRows.Count; i++)
        {
			// Column 0 holds the key, so language index 0 reads column 1 and language index 2
			// reads column 3.
			asNames.Add(this.m_kLocalizationParser.text(akRows[i][0].ToString(), GameData.Instance.Language + 1));
		}
        
        return asNames;
    }

    /// <summary>
    /// Creates one NewTechnology per selected row, passing the row, its category and the negated
    /// flag, so the third argument is true for feature lists and false for technology lists. The
    /// loop condition calls allNames and the body calls allData on every pass, so for n rows the
    /// category table is scanned about 2n times during the constructor.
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
    /// For one category, calls GameManager.releaseTechnology with the localized name of each
    /// technology row whose Year cell equals the current year, but only while the timeline is in
    /// month 1. No record of releases is kept, so each call made during month 1 reports the same
    /// technologies again. Rows are read from the table, not from the cached lists.
    /// </summary>
    public void newReleases(FeatureTechnology eTechnology)
    {
        List<string[]> akRows = this.allData(eTechnology, true);
        for (int i = 0; i < akRows.Count; i++)
        {
            // The comparison is textual: a Year cell of "1990" matches year 1990, but a cell with
            // spaces or a leading zero does not.
            if ((akRows[i][Defines.Technologies.Year] == Timeline.Instance.Year.ToString()) && (Timeline.Instance.Month == 1))
            {
                // The GameManager object is looked up by name again for each matching row.
                GameManager manager = Tools.findGameObject<GameManager>("GameManager");
                manager.releaseTechnology(this.m_kLocalizationParser.text(akRows[i][0], GameData.Instance.Language + 1));
            }
        }
    }
	  /// <summary>
	  /// Returns a new list of the category's cached technologies whose Year is at or before the
	  /// current timeline year. For example, with the year at 1995, entries of 1994 and 1995 are
	  /// returned and one of 1996 is not. An unknown category gives an empty list.
	  /// </summary>
	  public List<NewTechnology> getAvailableTechnology(FeatureTechnology eTechnology)
    {
        List<NewTechnology> list = new List<NewTechnology>();
        switch (eTechnology)
        {
            case FeatureTechnology.Graphic:
                foreach (NewTechnology kTechnology in this.m_kTechnologies_Graphic)
                {
                    if (kTechnology.Year <= Timeline.Instance.Year)
                    {
                        list.Add(kTechnology);
                    }
                }
                return list;

            case FeatureTechnology.Controls:
                foreach (NewTechnology kTechnology in this.m_kTechnologies_Controls)
                {
                    if (kTechnology.Year <= Timeline.Instance.Year)
                    {
                        list.Add(kTechnology);
                    }
                }
                return list;

            case FeatureTechnology.Sound:
                foreach (NewTechnology kTechnology in this.m_kTechnologies_Sound)
                {
                    if (kTechnology.Year <= Timeline.Instance.Year)
                    {
                        list.Add(kTechnology);
                    }
                }
                return list;

            case FeatureTechnology.Multiplayer:
                foreach (NewTechnology kTechnology in this.m_kTechnologies_Multiplayer)
                {
                    if (kTechnology.Year <= Timeline.Instance.Year)
                    {
                        list.Add(kTechnology);
                    }
                }
                return list;

            case FeatureTechnology.Browser:
                foreach (NewTechnology kTechnology in this.m_kTechnologies_Browser)
                {
                    if (kTechnology.Year <= Timeline.Instance.Year)
                    {
                        list.Add(kTechnology);
                    }
                }
                return list;

            case FeatureTechnology.Misc:
                {
                    foreach (NewTechnology kTechnology in this.m_kTechnologies_Misc)
                    {
                        if (kTechnology.Year <= Timeline.Instance.Year)
                        {
                            list.Add(kTechnology);
                        }
                    }
                    return list;
                }
        }
        return list;
    }

    /// <summary>
    /// Returns true as soon as one available technology of the category, or one of its currently
    /// available features, has no entry in GameData.Instance.Researched. Technologies are matched
    /// by ID and features by the composite key: technology "Sound.2" with feature "Sound-4" is
    /// looked up as "Sound.2+Sound-4". Returns false when everything available is researched, and
    /// also when nothing is available yet.
    /// </summary>
    public bool isTechnologyUnexplored(FeatureTechnology eTechnology)
    {
        List<NewTechnology> akTechnologies = this.getAvailableTechnology(eTechnology);
        List<NewTechnology> akFeatures = new List<NewTechnology>();
        foreach (NewTechnology kTech in akTechnologies)
        {
            // FindAll(...).Count <= 0 simply tests that no entry has this ID; duplicate entries in
            // Researched do not change the result.
            if (GameData.Instance.Researched.FindAll(((NewTechnology o) => o.ID == kTech.ID)).Count <= 0)
            {
                return true;
            }
            // akFeatures is replaced by the next line anyway; the Clear only empties the list returned
            // on the previous pass.
            akFeatures.Clear();
            akFeatures = this.getAllAvailableFeatures(kTech);
            foreach (NewTechnology kFeature in akFeatures)
            {
                // The lambda captures kTech and kFeature of the current pass, so the key is built
                // fresh for each feature.
                if (GameData.Instance.Researched.FindAll(((NewTechnology o) => o.ID == (kTech.ID + "+" + kFeature.ID))).Count <= 0)
                {
                    return true;
                }
            }
        }
        return false;
    }
	/// <summary>
	/// Runs the same feature check as isTechnologyUnexplored for one base technology. It returns
	/// true if any feature available now lacks a researched entry under its composite key, and
	/// false if all are researched or none is available yet. The base technology's own research
	/// state is not checked.
	/// </summary>
	public bool isFeatureUnexplored(NewTechnology kBaseTechnology)
    {
        List<NewTechnology> akFeatures = this.getAllAvailableFeatures(kBaseTechnology);
        foreach (NewTechnology kFeature in akFeatures)
        {
            if (GameData.Instance.Researched.FindAll(((NewTechnology o) => o.ID == (kBaseTechnology.ID + "+" + kFeature.ID))).Count <= 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Localized names of getAvailableTechnology's result, in the same order, looked up by ID
    /// through getTechnologyNameByID.
    /// </summary>
    public List<string> getAvailableTechnologyNames(FeatureTechnology eTechnology)
    {
        List<NewTechnology> akTechnologies = this.getAvailableTechnology(eTechnology);
        List<string> asNames = new List<string>();
        foreach (NewTechnology kTechnology in akTechnologies)
        {
            asNames.Add(this.getTechnologyNameByID(kTechnology.ID));
        }
        return asNames;
    }

    /// <summary>
    /// Resolves the feature IDs listed in the base technology's Features against the cached feature
    /// list of the base's TechnologyType. A feature is kept only when the base year plus the
    /// feature's Year is at or before the current year, so a feature's Year acts as a delay after
    /// its base. For example, base year 1990 and feature Year 3 makes the feature available from
    /// 1993. Results follow the order of Features: an ID listed twice is returned twice, and an ID
    /// with no cached feature is dropped. An unknown type gives an empty list.
    /// </summary>
    public List<NewTechnology> getAllAvailableFeatures(NewTechnology kBaseTechnology)
    {
        List<NewTechnology> list = new List<NewTechnology>();
        switch (kBaseTechnology.TechnologyType)
        {
            case FeatureTechnology.Graphic:
                foreach (string sFeatureID in kBaseTechnology.Features)
                {
                    foreach (NewTechnology kFeature in this.m_kFeatures_Graphic)
                    {
                        // The list searched is chosen by the base's type, not by the prefix of the
                        // feature ID, so a listed ID found only in another category's features is
                        // never returned.
                        if ((kFeature.ID == sFeatureID) && (kBaseTechnology.Year + kFeature.Year <= Timeline.Instance.Year))
                        {
                            list.Add(kFeature);
                        }
                    }
                }
                return list;

            case FeatureTechnology.Controls:
                foreach (string sFeatureID in kBaseTechnology.Features)
                {
                    foreach (NewTechnology kFeature in this.m_kFeatures_Controls)
                    {
                        if ((kFeature.ID == sFeatureID) && (kBaseTechnology.Year + kFeature.Year <= Timeline.Instance.Year))
                        {
                            list.Add(kFeature);
                        }
                    }
                }
                return list;

            case FeatureTechnology.Sound:
                foreach (string sFeatureID in kBaseTechnology.Features)
                {
                    foreach (NewTechnology kFeature in this.m_kFeatures_Sound)
                    {
                        if ((kFeature.ID == sFeatureID) && (kBaseTechnology.Year + kFeature.Year <= Timeline.Instance.Year))
                        {
                            list.Add(kFeature);
                        }
                    }
                }
                return list;

            case FeatureTechnology.Multiplayer:
                foreach (string sFeatureID in kBaseTechnology.Features)
                {
                    foreach (NewTechnology kFeature in this.m_kFeatures_Multiplayer)
                    {
                        if ((kFeature.ID == sFeatureID) && (kBaseTechnology.Year + kFeature.Year <= Timeline.Instance.Year))
                        {
                            list.Add(kFeature);
                        }
                    }
                }
                return list;

            case FeatureTechnology.Browser:
                foreach (string sFeatureID in kBaseTechnology.Features)
                {
                    foreach (NewTechnology kFeature in this.m_kFeatures_Browser)
                    {
                        if ((kFeature.ID == sFeatureID) && (kBaseTechnology.Year + kFeature.Year <= Timeline.Instance.Year))
                        {
                            list.Add(kFeature);
                        }
                    }
                }
                return list;

            case FeatureTechnology.Misc:
                {
                    foreach (string sFeatureID in kBaseTechnology.Features)
                    {
                        foreach (NewTechnology kFeature in this.m_kFeatures_Misc)
                        {
                            if ((kFeature.ID == sFeatureID) && (kBaseTechnology.Year + kFeature.Year <= Timeline.Instance.Year))
                            {
                                list.Add(kFeature);
                            }
                        }
                    }
                    return list;
                }
        }
        return list;
    }

    /// <summary>
    /// Returns names of available features the player owns. For each feature it scans Researched
    /// for entries flagged IsFeature and Own whose ID splits at '+' into a part naming the base
    /// technology and a part naming the feature. The parts are compared by localized name, not by
    /// ID. A name is added once per matching researched entry, so duplicate entries repeat it.
    /// </summary>
    public List<string> getAvailableFeatureNames(NewTechnology kBaseTechnology)
    {
        List<NewTechnology> akFeatures = this.getAllAvailableFeatures(kBaseTechnology);
        List<string> asNames = new List<string>();
        foreach (NewTechnology kFeature in akFeatures)
        {
            foreach (NewTechnology kResearched in GameData.Instance.Researched)
            {
                // The && chain stops at IsFeature when it is false, so only feature entries reach
                // the Split. For those entries, index [1] needs a '+' in the ID, or it throws
                // IndexOutOfRangeException. Own is tested last, after the name lookups.
                if (((kResearched.IsFeature && (this.getTechnologyNameByID(kBaseTechnology.ID) == this.getTechnologyNameByID(kResearched.ID.Split(new char[] { '+' })[0]))) && (this.getTechnologyNameByID(kFeature.ID) == this.getTechnologyNameByID(kResearched.ID.Split(new char[] { '+' })[1]))) && kResearched.Own)
                {
                    asNames.Add(this.getTechnologyNameByID(kFeature.ID));
                }
            }
        }
        return asNames;
    }

    /// <summary>
    /// Like getAvailableFeatureNames but without the ownership test: the localized name of every
    /// feature available now for the base technology.
    /// </summary>
    public List<string> getAllAvailableFeatureNames(NewTechnology kBaseTechnology)
    {
        List<NewTechnology> akFeatures = this.getAllAvailableFeatures(kBaseTechnology);
        List<string> asNames = new List<string>();
        foreach (NewTechnology kFeature in akFeatures)
        {
            asNames.Add(this.getTechnologyNameByID(kFeature.ID));
        }
        return asNames;
    }

    /// <summary>
    /// Collects the cached technologies of all six categories whose Year is at or before the
    /// current year, in the fixed order Graphic, Controls, Sound, Multiplayer, Browser, Misc. With
    /// bWithoutFeatures set, entries whose IsFeature is true are left out; the feature lists are
    /// not searched here.
    /// </summary>
    public List<NewTechnology> getAllAvailableTechnology(bool bWithoutFeatures = false)
    {
        List<NewTechnology> list = new List<NewTechnology>();
        foreach (NewTechnology kTechnology in this.m_kTechnologies_Graphic)
        {
            if (kTechnology.Year <= Timeline.Instance.Year)
            {
                if (bWithoutFeatures)
                {
                    if (!kTechnology.IsFeature)
                    {
                        list.Add(kTechnology);
                    }
                }
                else
                {
                    list.Add(kTechnology);
                }
            }
        }
        foreach (NewTechnology kTechnology in this.m_kTechnologies_Controls)
        {
            if (kTechnology.Year <= Timeline.Instance.Year)
            {
                if (bWithoutFeatures)
                {
                    if (!kTechnology.IsFeature)
                    {
                        list.Add(kTechnology);
                    }
                    // continue skips the Add below, giving the same result as the if/else used for
                    // Graphic.
                    continue;
                }
                list.Add(kTechnology);
            }
        }
        foreach (NewTechnology kTechnology in this.m_kTechnologies_Sound)
        {
            if (kTechnology.Year <= Timeline.Instance.Year)
            {
                if (bWithoutFeatures)
                {
                    if (!kTechnology.IsFeature)
                    {
                        list.Add(kTechnology);
                    }
                    continue;
                }
                list.Add(kTechnology);
            }
        }
        foreach (NewTechnology kTechnology in this.m_kTechnologies_Multiplayer)
        {
            if (kTechnology.Year <= Timeline.Instance.Year)
            {
                if (bWithoutFeatures)
                {
                    if (!kTechnology.IsFeature)
                    {
                        list.Add(kTechnology);
                    }
                    continue;
                }
                list.Add(kTechnology);
            }
        }
        foreach (NewTechnology kTechnology in this.m_kTechnologies_Browser)
        {
            if (kTechnology.Year <= Timeline.Instance.Year)
            {
                if (bWithoutFeatures)
                {
                    if (!kTechnology.IsFeature)
                    {
                        list.Add(kTechnology);
                    }
                    continue;
                }
                list.Add(kTechnology);
            }
        }
        foreach (NewTechnology kTechnology in this.m_kTechnologies_Misc)
        {
            if (kTechnology.Year <= Timeline.Instance.Year)
            {
                if (bWithoutFeatures)
                {
                    if (!kTechnology.IsFeature)
                    {
                        list.Add(kTechnology);
                    }
                    continue;
                }
                list.Add(kTechnology);
            }
        }
        return list;
    }

    /// <summary>
    /// Finds a cached entry by ID. The presence of '-' picks the feature lists over the technology
    /// lists, and the text before the first '-' or '.' picks the category. Recognized categories
    /// are "Browser", "Control", "Graphic", "Misc", "Multiplayer" and "Sound"; note "Control", not
    /// "Controls". Returns null when the category is unknown or no entry has the ID, and a null sID
    /// throws at the first Contains.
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
			// For example, "Sound.2+Sound-4" becomes "Sound-4", with category "Sound", and is
			// searched in the Sound feature list.
			string sCategory = sID.Split (new char[]{ '-' })[0];
                switch (sCategory)
                {
                case "Browser":
                {
                    foreach (NewTechnology kFeature in this.m_kFeatures_Browser)
                    {
                        if (kFeature.ID == sID)
                        {
                            return kFeature;
                        }
                    }
                    break;
                    }

                case "Control":
                    {
                        foreach (NewTechnology kFeature in this.m_kFeatures_Controls)
                        {
                            if (kFeature.ID == sID)
                            {
                                return kFeature;
                            }
                        }
                        break;
                    }

                case "Graphic":
                    {
                        foreach (NewTechnology kFeature in this.m_kFeatures_Graphic)
                        {
                            if (kFeature.ID == sID)
                            {
                                return kFeature;
                            }
                        }
                        break;
                    }

                case "Misc":
                    {
                        foreach (NewTechnology kFeature in this.m_kFeatures_Misc)
                        {
                            if (kFeature.ID == sID)
                            {
                                return kFeature;
                            }
                        }
                        break;
                    }

                case "Multiplayer":
                    {
                        foreach (NewTechnology kFeature in this.m_kFeatures_Multiplayer)
                        {
                            if (kFeature.ID == sID)
                            {
                                return kFeature;
                            }
                        }
                        break;
                    }

                case "Sound":
                    {
                        foreach (NewTechnology kFeature in this.m_kFeatures_Sound)
                        {
                            if (kFeature.ID == sID)
                            {
                                return kFeature;
                            }
                        }
                        break;
                    }
            }
        }
        else
        {
			// With no '-' in the ID, the text before the first '.' names the category; an ID
			// without '.' uses the whole string as the category.
			string sCategory = sID.Split (new char[]{ '.' })[0];
                switch (sCategory)
                {
                 
                    case "Browser":
                             {
                                    foreach (NewTechnology kTechnology in this.m_kTechnologies_Browser)
                                    {
                                        if (kTechnology.ID == sID)
                                        {
                                            return kTechnology;
                                        }
                                    }
                                    break;
                             }

                        case "Control":
                             {
                        foreach (NewTechnology kTechnology in this.m_kTechnologies_Controls)
                        {
                            if (kTechnology.ID == sID)
                            {
                                return kTechnology;
                            }
                        }
                        break;
                     }

                        case "Graphic":
                                {
                        foreach (NewTechnology kTechnology in this.m_kTechnologies_Graphic)
                        {
                            if (kTechnology.ID == sID)
                            {
                                return kTechnology;
                            }
                        }
                        break;
                        }

                            case "Misc":
                                {
                        foreach (NewTechnology kTechnology in this.m_kTechnologies_Misc)
                        {
                            if (kTechnology.ID == sID)
                            {
                                return kTechnology;
                            }
                        }
                        break;
                    }

                            case "Multiplayer":
                        {
                        foreach (NewTechnology kTechnology in this.m_kTechnologies_Multiplayer)
                        {
                            if (kTechnology.ID == sID)
                            {
                                return kTechnology;
                            }
                        }
                        break;
                    }

                            case "Sound":
                        {
                        foreach (NewTechnology kTechnology in this.m_kTechnologies_Sound)
                        {
                            if (kTechnology.ID == sID)
                            {
                                return kTechnology;
                            }
                        }
                        break;
                    }
                        // Unlike the feature branch, an unknown category returns here directly;
                        // both branches end in null when nothing matches.
                        default:
                        return null;
                }
        }
        return null;
    }

    /// <summary>
    /// Reverse lookup: scans the localization rows in order, compares column Language + 1 with
    /// sName, and resolves the first match's key from column 0 through getTechnologyDataByID.
    /// Returns null if no row has that name or the key finds no cached entry; a name shared by
    /// several rows resolves to the first one.
    /// </summary>
    public NewTechnology getTechnologyDataByName(string sName)
    {
        for (int i = 0; i <= (this.m_kLocalizationParser.rows() - 1); i++)
        {
			string sRowName = this.m_kLocalizationParser.getRowFromListID(i) [GameData.Instance.Language + 1];
				if ( sRowName == sName)
            {
                return this.getTechnologyDataByID(this.m_kLocalizationParser.getRowFromListID(i)[0]);
            }
        }
        return null;
    }

    /// <summary>
    /// Display name taken from column Language + 1 of the localization table.
    /// </summary>
    public string getTechnologyNameByID(string sID)
    {     
			return this.m_kLocalizationParser.text(sID, GameData.Instance.Language + 1);
     }
	
    public string getTechnologyDescriptionByID(string sID)
    {
			// Descriptions are read five columns to the right of the names, at Language + 6.
			return this.m_kLocalizationParser.text(sID, GameData.Instance.Language + 6);
    }
}
