/*
 * Loads a platform data table and its localization table from Resources, reports which platforms
 * are on the market at the current timeline date, and raises announcement, release and dismissal
 * events through GameManager. Rows are read by string keys "1" to rows(), and the same key indexes
 * both tables; column Language + 1 holds the short name and Language + 6 the long name. The three
 * public lists hold row keys already handled, so each event is raised once. newAnnouncements,
 * newReleases and newDisappearance check and update these lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;


public class PlatformData
{
    protected Parser                m_kDataParser;
    protected Parser                m_kLocalizationParser;

    public List<string> m_asAnnouncedPlatforms = new List<string>();
    public List<string> m_asReleasedPlatforms = new List<string>();
    public List<string> m_asDismissedPlatforms = new List<string>();

    public PlatformData(string sDataPath, string sLocalizationPath)
    {
        this.initialize(sDataPath, sLocalizationPath);
    }

    /// <summary>
    /// Empties the announced and released lists; the dismissed list is kept.
    /// </summary>
    public void clearLists()
    {
        if ((this.m_asAnnouncedPlatforms != null) && (this.m_asAnnouncedPlatforms.Count != 0))
            this.m_asAnnouncedPlatforms.Clear();
        if ((this.m_asReleasedPlatforms != null) && (this.m_asReleasedPlatforms.Count != 0))
            this.m_asReleasedPlatforms.Clear();
    }

    /// <summary>
    /// A row is on the market if it was released in an earlier year, or this year in a month up to
    /// the current one, and its DismissYear is 0 or after the current year. For example, a release
    /// in 6/1995 is excluded with the timeline at 5/1995 and included at 6/1995; a DismissYear
    /// equal to the current year excludes it. Non-numeric cells make Convert.ToInt32 throw.
    /// </summary>
    public List<string[]> availableData()
    {
        List<string[]> list = new List<string[]>();
        for (int i = 1; i <= (this.m_kDataParser.rows()); i++)
        {
            string[] asRow = this.m_kDataParser.row(i.ToString());
            if (Convert.ToInt32(asRow[Defines.Platform.Year]) < Timeline.Instance.Year)
            {
                if ((Convert.ToInt32(asRow[Defines.Platform.DismissYear]) > Timeline.Instance.Year) || (Convert.ToInt32(asRow[Defines.Platform.DismissYear]) == 0))
                {
                    list.Add(asRow);
                    continue;
                }
            }
            else if ((Convert.ToInt32(asRow[Defines.Platform.Year]) == Timeline.Instance.Year) && (Convert.ToInt32(asRow[Defines.Platform.Month]) <= Timeline.Instance.Month))
            {
                if ((Convert.ToInt32(asRow[Defines.Platform.DismissYear]) > Timeline.Instance.Year) || (Convert.ToInt32(asRow[Defines.Platform.DismissYear]) == 0))
                {
                    list.Add(asRow);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Returns the data row whose key has the first long name equal to sName, or an empty array if
    /// none matches.
    /// </summary>
    public string[] data(string sName)
    {
        for (int i = 1; i <= this.m_kLocalizationParser.rows(); i++)
        {
        string sLongName = this.m_kLocalizationParser.text(i.ToString(), GameData.Instance.Language + 6);
            
            if (sName == sLongName)
            {
                return this.m_kDataParser.row(i.ToString());
            }
        }
        return new string[0];
    }

    public string getName(int nID)
    {
			return this.m_kLocalizationParser.text(nID.ToString(), GameData.Instance.Language + 6);
    }

    public List<string> availableNames()
    {
        List<string[]> akRows = this.availableData();
        List<string> asNames = new List<string>();
        for (int i = 0; i < akRows.Count; i++)
        {
			asNames.Add(this.m_kLocalizationParser.text(akRows[i][0].ToString(), GameData.Instance.Language + 6));
        }
        return asNames;
    }

    public void initialize(string sDataPath, string sLocalizationPath)
    {
        TextAsset kDataAsset = (TextAsset)Resources.Load(sDataPath, typeof(TextAsset));
        TextAsset kLocalizationAsset = (TextAsset)Resources.Load(sLocalizationPath, typeof(TextAsset));
        this.m_kDataParser = new Parser(kDataAsset, Defines.Platform.DataColumns);
        this.m_kLocalizationParser = new Parser(kLocalizationAsset, Defines.Platform.LocalizationColumns);
    }

    public void newReleases()
    {
        for (int i = 1; i <= this.m_kDataParser.rows(); i++)
        {
            string[] asRow = this.m_kDataParser.row(i.ToString());
            // Catch-up rule: once the 26th of the release month (day 25 plus one day) has passed,
            // the platform is recorded as released without an event. For a 6/1995 release, a call
            // on 10 June fires the event below, while the first call after 26 June only records
            // it. This check must therefore stay before the event check.
            if ((new DateTime(Convert.ToInt32(asRow[Defines.Platform.Year]), Convert.ToInt32(asRow[Defines.Platform.Month]), 25).AddDays(1.0) < Timeline.Instance.Time) && !this.m_asReleasedPlatforms.Contains(asRow[0]))
            {
                this.m_asReleasedPlatforms.Add(asRow[0]);
            }
            if (asRow[Defines.Platform.Year] == Timeline.Instance.Year.ToString() && asRow[Defines.Platform.Month] == Timeline.Instance.Month.ToString() && !this.m_asReleasedPlatforms.Contains(asRow[0]))
            {
                string sShortName = this.m_kLocalizationParser.text(asRow[0].ToString(), GameData.Instance.Language + 1);
                string sName = this.m_kLocalizationParser.text(asRow[0].ToString(), GameData.Instance.Language + 6); 
                Tools.findGameObject<GameManager>("GameManager").releasePlatform(sShortName, sName, Texts.SystemRelease(asRow[Defines.Platform.TextID]));
                this.m_asReleasedPlatforms.Add(asRow[0]);
                // A released platform also counts as announced, so newAnnouncements will not
                // announce it later.
                if (!this.m_asAnnouncedPlatforms.Contains(asRow[0]))
                {
                    this.m_asAnnouncedPlatforms.Add(asRow[0]);
                }
            }
        }
    }

    public void newAnnouncements()
    {
        for (int i = 1; i <= this.m_kDataParser.rows(); i++)
        {
            DateTime dtRelease;
            string[] asRow = this.m_kDataParser.row(i.ToString());
            // Each platform whose release month started before now is added to the announced list
            // on every call, with no duplicate check.
            if ((dtRelease = new DateTime(Convert.ToInt32(asRow[Defines.Platform.Year]), Convert.ToInt32(asRow[Defines.Platform.Month]), 1)) < Timeline.Instance.Time)
            {
                this.m_asAnnouncedPlatforms.Add(asRow[0]);
            }
            // Announces platforms due within 88 days; past releases were added just above and are
            // skipped. TimeSpan.Days truncates, so 88 days and some hours still counts as 88.
            if (((dtRelease - Timeline.Instance.Time).Days <= 88) && !this.m_asAnnouncedPlatforms.Contains(asRow[0]))
            {
                string sShortName = this.m_kLocalizationParser.text(asRow[0].ToString(), GameData.Instance.Language + 1);
				string sName = this.m_kLocalizationParser.text(asRow[0].ToString(), GameData.Instance.Language + 6);
                Tools.findGameObject<GameManager>("GameManager").announcPlatform(sShortName, sName, Texts.SystemAnnouncement(asRow[Defines.Platform.TextID]));
                this.m_asAnnouncedPlatforms.Add(asRow[0]);
            }
        }
    }

    public void newDisappearance()
    {
        for (int i = 1; i <= this.m_kDataParser.rows(); i++)
        {
            string[] asRow = this.m_kDataParser.row(i.ToString());
            DateTime dtDismissal;
            try
            {
                // A DismissYear of 0 is not a valid DateTime year, so the constructor throws and
                // the row is recorded as dismissed without a notice; an unparsable cell is handled
                // the same way.
                dtDismissal = new DateTime(Convert.ToInt32(asRow[Defines.Platform.DismissYear]), 1, 15);
            }
            catch
            {
                this.m_asDismissedPlatforms.Add(asRow[0]);
                continue;
            }
            // The dismissal date is 15 January of DismissYear, and the notice below shows only
            // while it falls in the month five months ahead and that shifted time has not yet
            // passed it. For DismissYear 1998, a call on 10 August 1997 gives 10 January 1998 and
            // the notice shows; on 20 August 1997 the date has passed and the row is only
            // recorded.
            if (dtDismissal < Timeline.Instance.Time.AddMonths(5))
            {
                this.m_asDismissedPlatforms.Add(asRow[0]);
            }
            if (((dtDismissal.Year == Timeline.Instance.Time.AddMonths(5).Year) && (dtDismissal.Month == Timeline.Instance.Time.AddMonths(5).Month)) && !this.m_asDismissedPlatforms.Contains(asRow[0]))
            {
				string sSystemName = this.m_kLocalizationParser.text(asRow[0].ToString(), GameData.Instance.Language + 6);
                Tools.findGameObject<GameManager>("GameManager").Hud.startCoRoutineShowMiddleNote(MiddleNodeType.SystemRelease, Regex.Replace(Texts.Misc("184"), "%X", sSystemName), Regex.Replace(Texts.Misc("183"), "%X", sSystemName), "Textures/Systems/Release/" + sSystemName, "Textures/Systems/Dismissed/" + sSystemName, 0, 0f, false);
                this.m_asDismissedPlatforms.Add(asRow[0]);
            }
        }
    }
}
