/*
 * Gathers an endless game's state into the public fields of one serializable class. Dates are
 * wrapped in SaveData_DateTime, own games and engines are stored as their save forms, boxes as
 * SaveData_Box, and staff and other game objects as themselves. Money is kept as decimal.
 * SaveData_Mission extends this class with the mission's progress.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// A saved endless game: the game date, the company, its money and books, staff, products, the
/// platforms' announcements and releases, the market and the home.
/// </summary>
[Serializable]
public class SaveData_Endless
{
    public string SAVE_VERSION;
    public int SAVE_StartDate;
    public int SAVE_MonthInMinus;
    public string SAVE_ActiveScene;
    /// <summary>
    /// The current game date, held inside a SaveData_DateTime wrapper, as are the three update
    /// dates further down.
    /// </summary>
    public SaveData_DateTime SAVE_Date;
    public string SAVE_CompanyName;
    public int SAVE_CompanyLogo;
    /// <summary>
    /// Money here, in SAVE_Financials, in SAVE_BBMoney and in the private money fields is decimal,
    /// one of the plain types SaveGameBinder lets through on load.
    /// </summary>
    public decimal SAVE_Money;
    public List<EnemyProduct> SAVE_EnemyGames;
    public List<SaveData_ChartsTrophies> SAVE_ChartsTrophies;
    public List<BalanceSheet> SAVE_BalanceSheets;
    public float SAVE_Reputation;
    public Difficulty SAVE_Difficulty;
    /// <summary>
    /// Engines are split over three SaveData_Engine lists: SAVE_Engines, SAVE_EnginesInDevelopment
    /// and SAVE_PublicEngines.
    /// </summary>
    public List<SaveData_Engine> SAVE_Engines;
    public List<SaveData_Game> SAVE_Games;
    public List<SaveData_Engine> SAVE_EnginesInDevelopment;
    /// <summary>
    /// These staff lists hold the Employee objects themselves; the products' save forms hold the
    /// same objects, so one save keeps each person once.
    /// </summary>
    public List<Programmer> SAVE_Programmer;
    public List<GraphicArtist> SAVE_Artist;
    public List<SoundDesigner> SAVE_SoundDesginer;
    public List<string> SAVE_Seminar_STRING;
    public List<Employee> SAVE_Seminar_EMPLOYEE;
    /// <summary>
    /// There is one announcement list and one release list for each of PC, console, handheld,
    /// smartphone and arcade, all stored as strings.
    /// </summary>
    public List<string> SAVE_PC_Announcments;
    public List<string> SAVE_PC_Release;
    public List<string> SAVE_Console_Announcments;
    public List<string> SAVE_Console_Release;
    public List<string> SAVE_Handheld_Announcments;
    public List<string> SAVE_Handheld_Release;
    public List<string> SAVE_Smartphone_Announcments;
    public List<string> SAVE_Smartphone_Release;
    public List<string> SAVE_Arcade_Announcments;
    public List<string> SAVE_Arcade_Release;
    public List<NewTechnology> SAVE_Researched;
    public List<decimal> SAVE_Financials;
    public int SAVE_AmountOfCredits;
    public int SAVE_AmountOfInvests;
    public decimal SAVE_BBMoney;
    public float SAVE_BBRent;
    public int SAVE_WorkingType;
    public int SAVE_WorkingHours;
    public int SAVE_Holidays;
    public bool SAVE_WorkingBonus1;
    public bool SAVE_WorkingBonus2;
    public bool SAVE_WorkingBonus3;
    public List<SaveData_Engine> SAVE_PublicEngines;
    public List<SaveData_Box> SAVE_Boxes;
    public List<Company> SAVE_Companies;
    public List<SaveData_Contract> SAVE_Contracts;
    public List<License> SAVE_Licenses;
    public List<string> SAVE_MessageLog;
    public List<SaveData_MarketingOption> SAVE_MarketingOptions;
    public List<string> SAVE_Tradefair;
    public string SAVE_PrivateSalaryLastChange;
    public int SAVE_PrivateSalary;
    public decimal SAVE_PrivateMoney;
    public decimal SAVE_PrivateMoneyInCompany;
    public List<string> SAVE_AddOns;
    /// <summary>The home before version 1.1.0, which saved SAVE_HomeItems instead.</summary>
    public bool[] SAVE_HomeInventory;
    public List<HomeItem> SAVE_HomeItems;
    public bool SAVE_Mafia;
    public float SAVE_PercentageOnlineShop;
    public float SAVE_PercentageServer;
    public float SAVE_PercentageAntiVirus;
    /// <summary>
    /// Dates for the online shop, the server and the antivirus, each wrapped in SaveData_DateTime
    /// and paired by name with the percentages above.
    /// </summary>
    public SaveData_DateTime SAVE_UpdateOnlineShop;
    public SaveData_DateTime SAVE_UpdateServer;
    public SaveData_DateTime SAVE_UpdateAntiVirus;
    public bool SAVE_EasterEgg;
    public int SAVE_EasterEggCount;
    public bool SAVE_Cheater;
    public bool SAVE_LargeOffice;
    public string SAVE_PR;
    public int SAVE_PR_ID;
    public int SAVE_Character;
}
