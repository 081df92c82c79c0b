using System;

/// <summary>
/// The books of one month: what came in and what went out, by kind.
/// </summary>
[Serializable]
public class BalanceSheet
{
    public int Month { get; private set; }
    public int Year { get; private set; }

    public float IncomeSales;
    public float IncomePublisher;
    public float IncomePublisherJob;
    public float OutgoingsEngines;
    public float OutgoingsLicenses;
    public float OutgoingsResearch;
    public float OutgoingsMisc;
    public float OutgoingsSalaries;
    public float OutgoingsRent;
    public float OutgoingsMarketing;
    public float OutgoingsServer;

    public BalanceSheet(int nMonth, int nYear)
    {
        Month = nMonth;
        Year = nYear;
    }
}
