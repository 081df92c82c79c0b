using System;

/// <summary>
/// A licence (a film, a book ...) that the notary offers from nMonth/nYear for
/// nLicensingTimeInYears years; fPopularity is a share from 0 to 1.
/// </summary>
[Serializable]
public class License
{
    public int nID;
    public string sName;
    public string sDesc;
    public Genre eGenre;
    public int nYear;
    public int nMonth;
    public int nLicensingTimeInYears;
    public float fPopularity;
    public float fActualPrice;
    public bool bOwnThis;
    public int nBuyDay;
    public int nBuyMonth;
    public int nBuyYear;
}
