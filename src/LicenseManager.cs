using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The licence table: data (key, genre, first year and month offered, licensing years, popularity
/// 0-1, price) and names and descriptions (key, five names, five descriptions).
/// </summary>
public class LicenseManager
{
    private Parser m_kDataParser;
    private Parser m_kLocalizationParser;

    public LicenseManager(string sDataPath, string sLocalizationPath)
    {
        m_kDataParser = new Parser((TextAsset)Resources.Load(sDataPath, typeof(TextAsset)), Defines.License.DataColumns);
        m_kLocalizationParser = new Parser((TextAsset)Resources.Load(sLocalizationPath, typeof(TextAsset)), Defines.License.LocalizationColumns);
    }

    /// <summary>A new licence for each row, named in the current language; none is owned.</summary>
    public List<License> getLicenses()
    {
        List<License> akLicenses = new List<License>();
        for (int i = 0; i < m_kDataParser.rows(); i++)
        {
            string[] asRow = m_kDataParser.getRowFromListID(i);
            License kLicense = new License();
            kLicense.nID = int.Parse(asRow[0]);
            kLicense.eGenre = (Genre)int.Parse(asRow[1]);
            kLicense.nYear = int.Parse(asRow[2]);
            kLicense.nMonth = int.Parse(asRow[3]);
            kLicense.nLicensingTimeInYears = int.Parse(asRow[4]);
            kLicense.fPopularity = float.Parse(asRow[5], CultureInfo.InvariantCulture);
            kLicense.fActualPrice = float.Parse(asRow[6], CultureInfo.InvariantCulture);
            kLicense.sName = m_kLocalizationParser.text(asRow[0], GameData.Instance.Language + 1);
            kLicense.sDesc = m_kLocalizationParser.text(asRow[0], GameData.Instance.Language + 6);
            akLicenses.Add(kLicense);
        }
        return akLicenses;
    }
}
