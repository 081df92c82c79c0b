using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The state of the running game: one instance, GameData.Instance. Settings, the company's money
/// and books, staff and applicants, products, the market (companies, contracts, licences, rival
/// games, charts) and the mission being played; and the monthly rules that move them on.
/// </summary>
public class GameData
{
    private static GameData s_kInstance;

    public static GameData Instance
    {
        get
        {
            if (s_kInstance == null)
                s_kInstance = new GameData();
            return s_kInstance;
        }
    }

    private static readonly string[] s_asFirstNames = { "Anna", "Ben", "Clara", "David", "Eva", "Felix", "Greta", "Hugo", "Ines", "Jonas", "Karla", "Leon", "Mia", "Noah", "Olga", "Paul" };
    private static readonly string[] s_asLastNames = { "Adler", "Berger", "Conrad", "Dorn", "Engel", "Fischer", "Graf", "Hahn", "Iske", "Jung", "Kraus", "Lang", "Moser", "Nagel", "Ott", "Peters" };
    private static readonly string[] s_asCompanies = { "Pixel Forge", "Bitstorm", "Nova Interactive", "Red Comet", "Silverline Publishing", "Atlas Media" };
    private static readonly string[] s_asGameWords = { "Star", "Dragon", "Racer", "Quest", "Empire", "Legends", "Blast", "Tower", "Kingdom", "Shadow" };

    // Settings
    public int Language { get; set; }
    public string Monetary { get; set; } = "$";
    public float MusicVolume { get; set; } = 0.5f;
    public bool AntiAliasing { get; set; } = PlayerPrefs.GetInt("AntiAliasing") == 1;
    public bool HelpSystem { get; set; } = true;
    public InformationMessageStop InformationMessageStop { get; set; } = InformationMessageStop.ImportantOnly;
    public Difficulty Difficulty { get; set; }

    // The company
    public string CompanyName { get; set; } = string.Empty;
    public int Logo { get; set; }
    public int StartDate { get; set; }
    public bool GameStarted { get; set; }
    public bool EndlessGame { get; set; }
    public float Reputation { get; set; }
    public bool PublicCompany { get; set; }
    public bool LargeOffice { get; set; }
    public int Character { get; set; } = 1;

    // Money and books
    public decimal CorporateAccount { get; set; }
    public int MonthInMinus { get; set; }
    public List<BalanceSheet> BalanceSheets { get; set; } = new List<BalanceSheet>();
    public List<decimal> Financials { get; set; } = new List<decimal>();
    public int AmountOfCredits { get; set; }
    public int AmountOfInvestments { get; set; }
    public decimal BankBookMoney { get; set; }
    public float BankBookRent { get; set; }
    public decimal PrivateMoney { get; set; }
    public decimal PrivateMoneyInCompany { get; set; }
    public int PrivateSalary { get; set; }
    public string PrivateSalaryLastChange { get; set; } = string.Empty;
    public float ShareRandom { get; set; }

    // Working conditions, which set the pace of production and the staff's mood
    public int WorkingType { get; set; }
    public int WorkingHours { get; set; }
    public int Holidays { get; set; }
    public bool WorkingBonus1 { get; set; }
    public bool WorkingBonus2 { get; set; }
    public bool WorkingBonus3 { get; set; }

    // Staff, applicants and training (key: the end of the seminar "yyyy-MM-dd;name")
    public List<Programmer> Programmers { get; set; } = new List<Programmer>();
    public List<GraphicArtist> GraphicArtists { get; set; } = new List<GraphicArtist>();
    public List<SoundDesigner> SoundDesigner { get; set; } = new List<SoundDesigner>();
    public List<Employee> AvailableProgrammer { get; set; } = new List<Employee>();
    public List<Employee> AvailableGraphicArtists { get; set; } = new List<Employee>();
    public List<Employee> AvailableSoundDesigner { get; set; } = new List<Employee>();
    public List<Employee> AdditionalAvailableProgrammer { get; set; } = new List<Employee>();
    public List<Employee> AdditionalAvailableGraphicArtists { get; set; } = new List<Employee>();
    public List<Employee> AdditionalAvailableSoundDesigner { get; set; } = new List<Employee>();
    public Dictionary<string, Employee> Seminar { get; set; } = new Dictionary<string, Employee>();

    // Products
    public List<Game> Games { get; set; } = new List<Game>();
    public List<Engine> Engines { get; set; } = new List<Engine>();
    public List<Engine> EnginesInDevelopment { get; set; } = new List<Engine>();
    public List<Engine> PublicEngines { get; set; } = new List<Engine>();
    public List<Box> Boxes { get; set; } = new List<Box>();
    public List<NewTechnology> Researched { get; set; } = new List<NewTechnology>();
    public List<MarketingOption> MarketingOptions { get; set; } = new List<MarketingOption>();
    public List<string> AddOns { get; set; } = new List<string>();
    public List<string> Tradefair { get; set; } = new List<string>();

    // Online services: their share of capacity and when each was last renewed
    public float PercentageOnlineShop { get; set; }
    public float PercentageServer { get; set; }
    public float PercentageAntiVirus { get; set; }
    public DateTime UpdateOnlineShop { get; set; }
    public DateTime UpdateServer { get; set; }
    public DateTime UpdateAntiVirus { get; set; }

    // The market
    public List<Company> Companies { get; set; } = new List<Company>();
    public List<Contract> Contracts { get; set; } = new List<Contract>();
    public List<License> Licenses { get; set; } = new List<License>();
    public List<EnemyProduct> EnemyGames { get; set; } = new List<EnemyProduct>();
    public List<SaveData_ChartsTrophies> ChartsTrophies { get; set; } = new List<SaveData_ChartsTrophies>();
    public int AssassinatedEnemies { get; set; }
    public string PR { get; set; }
    public int PRID { get; set; }

    // Home
    public bool[] HomeInventory { get; set; } = new bool[23];
    public List<HomeItem> HomeItems { get; set; } = new List<HomeItem>();
    public bool Mafia { get; set; }

    // Messages, easter eggs and cheats
    public List<string> MessageLog { get; set; } = new List<string>();
    public bool BitchPlease { get; set; }
    public int BitchPleased { get; set; }
    public bool Cheater { get; set; }
    public bool Micha { get; set; }

    // The mission being played (MISSION_NUMBER 1-5 are the tutorial)
    public bool MISSION { get; set; }
    public bool MISSION_FAILED { get; set; }
    public int MISSION_NUMBER { get; set; }
    public int MISSION_TEXT { get; set; }
    public MissionData MISSION_DATA { get; set; }
    public bool WaitForMissionEnd { get; set; }

    private BalanceSheet sheet
    {
        get { return BalanceSheets.Last(); }
    }

    /*               --------------- Staff -------              */

    /// <summary>
    /// New applicants, a third of nCount for each role: the regular pool, or the additional one.
    /// Stars grow with the rank; the wage follows the stars.
    /// </summary>
    public void initEmployee(bool bAdditional, int nCount)
    {
        for (int i = 0; i < nCount; i++)
        {
            EmployeePosition ePosition = (EmployeePosition)UnityEngine.Random.Range(0, 6);
            int nMaxStars = Math.Min(Defines.Employees.MaxQuality, (int)ePosition + 1);
            int nQuality = UnityEngine.Random.Range(1, nMaxStars + 1);
            int nSpeed = UnityEngine.Random.Range(1, nMaxStars + 1);
            EmployeeContract eContract = (EmployeeContract)UnityEngine.Random.Range(1, 4);
            int nWage = nQuality * Defines.Employees.CostForQuality + nSpeed * Defines.Employees.CostForSpeed;
            string sName = s_asFirstNames[UnityEngine.Random.Range(0, s_asFirstNames.Length)] + " " + s_asLastNames[UnityEngine.Random.Range(0, s_asLastNames.Length)];
            int nAge = UnityEngine.Random.Range(20, 30) + 3 * (int)ePosition;

            switch (i % 3)
            {
                case 0:
                    (bAdditional ? AdditionalAvailableProgrammer : AvailableProgrammer).Add(new Programmer(sName, nAge, ePosition, eContract, nWage, nQuality, nSpeed));
                    break;
                case 1:
                    (bAdditional ? AdditionalAvailableGraphicArtists : AvailableGraphicArtists).Add(new GraphicArtist(sName, nAge, ePosition, eContract, nWage, nQuality, nSpeed));
                    break;
                default:
                    (bAdditional ? AdditionalAvailableSoundDesigner : AvailableSoundDesigner).Add(new SoundDesigner(sName, nAge, ePosition, eContract, nWage, nQuality, nSpeed));
                    break;
            }
        }
    }

    public List<Employee> freeProgrammers()
    {
        return Programmers.Where(e => !e.InProject).Cast<Employee>().ToList();
    }

    public List<Employee> freeGraphicArtists()
    {
        return GraphicArtists.Where(e => !e.InProject).Cast<Employee>().ToList();
    }

    public List<Employee> freeSoundDesigner()
    {
        return SoundDesigner.Where(e => !e.InProject).Cast<Employee>().ToList();
    }

    private IEnumerable<Employee> staff()
    {
        return Programmers.Cast<Employee>().Concat(GraphicArtists).Concat(SoundDesigner);
    }

    /*               --------------- A new game -------              */

    /// <summary>The rivals and the partners (publishers, distributors) of the market.</summary>
    public void initCompanies()
    {
        Companies.Clear();
        for (int i = 0; i < s_asCompanies.Length; i++)
        {
            bool bEnemy = i < 4;
            Companies.Add(new Company(s_asCompanies[i], UnityEngine.Random.Range(0.2f, 0.8f), bEnemy));
        }
    }

    /// <summary>Every rival starts with one game on the market.</summary>
    public void initEnemies()
    {
        EnemyGames.Clear();
        foreach (Company kCompany in Companies)
            if (kCompany.IsEnemy)
                EnemyGames.Add(newEnemyGame(kCompany, Timeline.Instance.Year - 1));
    }

    /// <summary>Each company's share price follows its reputation.</summary>
    public void initShares()
    {
        foreach (Company kCompany in Companies)
            kCompany.SharePrice = 10f + kCompany.Reputation * 40f;
    }

    /// <summary>
    /// Fresh offers: a publishing contract, a distribution contract, a commissioned work, and from
    /// 2000 an online contract, each from one of the partner companies. A commissioned work asks
    /// for a genre on a PC system on the market; the others take any genre and system.
    /// </summary>
    public void initContracts()
    {
        List<Company> akPartners = Companies.FindAll(c => !c.IsEnemy);
        if (akPartners.Count == 0)
            return;

        List<ContractType> aeTypes = new List<ContractType> { ContractType.Publisher, ContractType.Distribution, ContractType.PublisherJob };
        if (Timeline.Instance.Year >= 2000)
            aeTypes.Add(ContractType.Online);

        foreach (ContractType eType in aeTypes)
        {
            Company kCompany = akPartners[UnityEngine.Random.Range(0, akPartners.Count)];
            DateTime kDeadline = Timeline.Instance.Time.AddMonths(UnityEngine.Random.Range(6, 19));
            Contract kContract = new Contract();
            kContract.sContractName = kCompany.LongName + " " + Timeline.Instance.Month.ToString("00") + "." + Timeline.Instance.Year + "-" + (int)eType;
            kContract.kCompany = kCompany;
            kContract.eType = eType;
            kContract.nDeadlineDay = kDeadline.Day;
            kContract.nDeadlineMonth = kDeadline.Month;
            kContract.nDeadlineYear = kDeadline.Year;
            kContract.ePlatform = ProductPlatform.PC;
            if (eType == ContractType.PublisherJob)
            {
                List<string[]> akSystems = Tools.findGameObject<GameManager>("GameManager").Pc.availableData();
                kContract.eGenre = (Genre)UnityEngine.Random.Range(1, Enum.GetValues(typeof(Genre)).Length);
                kContract.nSystem = akSystems.Count > 0 ? int.Parse(akSystems[UnityEngine.Random.Range(0, akSystems.Count)][0]) : -1;
            }
            else
            {
                kContract.eGenre = Genre.None;
                kContract.nSystem = -1;
            }
            kContract.fQuality = (float)Math.Round(UnityEngine.Random.Range(0.3f, 0.8f), 2);
            kContract.fShare = (float)Math.Round(UnityEngine.Random.Range(0.1f, 0.4f), 2);
            kContract.fPurchase = (float)Math.Round(UnityEngine.Random.Range(2000f, 20000f) / 250f) * 250f;
            kContract.fPenalty = (float)Math.Round(UnityEngine.Random.Range(10000f, 50000f));
            kContract.fMood = 1f;
            Contracts.Add(kContract);
        }
    }

    /// <summary>Engines for sale: one with the technologies available now, one with their first half.</summary>
    public void initEngines()
    {
        PublicEngines.Clear();
        List<NewTechnology> akTechnologies = Tools.findGameObject<GameManager>("GameManager").Technology.getAllAvailableTechnology(true);
        for (int i = 0; i < 2; i++)
        {
            Engine kEngine = new Engine(s_asCompanies[i] + " Engine");
            kEngine.Desc = s_asCompanies[i];
            kEngine.State = State.Released;
            kEngine.License = EngineLicense.Complete;
            kEngine.Technologies = akTechnologies.Take(i == 0 ? akTechnologies.Count : (akTechnologies.Count + 1) / 2).ToList();
            kEngine.Price = 20000 + 5000 * kEngine.Technologies.Count;
            PublicEngines.Add(kEngine);
        }
    }

    /// <summary>The licences of the licence table, none of them owned yet.</summary>
    public void initLicenses()
    {
        Licenses = Tools.findGameObject<GameManager>("GameManager").Licenses.getLicenses();
    }

    /*               --------------- The month -------              */

    /// <summary>Each campaign costs its monthly price until it runs out.</summary>
    public void calculateMonthlyMarketing()
    {
        foreach (MarketingOption kOption in MarketingOptions.ToArray())
        {
            CorporateAccount -= (decimal)kOption.m_fCostsPerMonth;
            sheet.OutgoingsMarketing += kOption.m_fCostsPerMonth;
            if (kOption.m_kProduct != null)
                kOption.m_kProduct.CostsMarketing += kOption.m_fCostsPerMonth;
            if (--kOption.m_nMonthsLeft <= 0)
                MarketingOptions.Remove(kOption);
        }
    }

    /// <summary>
    /// Boxes on the market sell from storage: the better rated and the more advertised, the more
    /// copies; the studio gets its share of the price.
    /// </summary>
    public void calculateMonthlyIncome()
    {
        foreach (Box kBox in Boxes)
        {
            if (kBox.eState < ProductionState.Marketing || !kBox.bRelease)
                continue;
            int nAdvertised = MarketingOptions.Count(o => o.m_kProduct == kBox);
            int nSold = Math.Min(kBox.nInStorage, (int)(kBox.calculateGameRating() * 2000f * (1f + nAdvertised) * (0.5f + Reputation)));
            float fIncome = nSold * kBox.fPriceToSell * kBox.fYourShare;
            kBox.nInStorage -= nSold;
            kBox.nSold += nSold;
            kBox.nSoldLastMonth = nSold;
            kBox.SalesTrend.Add(nSold);
            kBox.PriceTrend.Add((int)kBox.fPriceToSell);
            kBox.IncomeSoldCopies += fIncome;
            CorporateAccount += (decimal)fIncome;
            sheet.IncomeSales += fIncome;
        }
    }

    /// <summary>Wages of the staff, and the owner's salary out of the company.</summary>
    public void calculateMonthlyPayments()
    {
        float fWages = staff().Where(e => e.Contract != EmployeeContract.Projectbased || e.InProject).Sum(e => (float)e.Wage);
        CorporateAccount -= (decimal)fWages + PrivateSalary;
        PrivateMoney += PrivateSalary;
        sheet.OutgoingsSalaries += fWages + PrivateSalary;
    }

    /// <summary>Interest: a credit costs 1,000 a month, an investment earns 500.</summary>
    public void calculateMonthlyCosts()
    {
        float fInterest = AmountOfCredits * 1000f - AmountOfInvestments * 500f;
        CorporateAccount -= (decimal)fInterest;
        sheet.OutgoingsMisc += fInterest;
    }

    /// <summary>Share prices follow the companies' reputation, with the market's random trend.</summary>
    public void calculateMonthlyShares()
    {
        foreach (Company kCompany in Companies)
            kCompany.SharePrice = Math.Max(1f, kCompany.SharePrice * (1f + ShareRandom * 0.1f) + (kCompany.Reputation - 0.5f));
    }

    /// <summary>
    /// Long hours and few holidays make the staff unhappier each month, good conditions and each
    /// bonus happier.
    /// </summary>
    public void calculateMonthlyEmployeeHappiness()
    {
        float fChange = (WorkingHours <= 8 ? 0.02f : -0.02f * (WorkingHours - 8)) + (Holidays >= 25 ? 0.02f : -0.02f)
            + (WorkingBonus1 ? 0.01f : 0f) + (WorkingBonus2 ? 0.01f : 0f) + (WorkingBonus3 ? 0.01f : 0f);
        foreach (Employee kEmployee in staff())
            kEmployee.Happiness = Math.Clamp(kEmployee.Happiness + fChange, 0f, 1f);
    }

    /// <summary>Every January the staff are a year older.</summary>
    public void calculateMonthlyEmployeeAge()
    {
        if (Timeline.Instance.Month != 1)
            return;
        foreach (Employee kEmployee in staff())
            kEmployee.Age++;
    }

    /// <summary>
    /// Online games run on the studio's servers: 1,000 a month each at full capacity. Services not
    /// renewed for a year lose a tenth of their capacity each month.
    /// </summary>
    public void calculateMonthlyServer()
    {
        int nOnline = Games.Count(g => g.State == State.Online);
        float fCosts = nOnline * 1000f * PercentageServer;
        CorporateAccount -= (decimal)fCosts;
        sheet.OutgoingsServer += fCosts;

        DateTime kYearAgo = Timeline.Instance.Time.AddYears(-1);
        if (UpdateServer < kYearAgo)
            PercentageServer = Math.Max(0f, PercentageServer - 0.1f);
        if (UpdateOnlineShop < kYearAgo)
            PercentageOnlineShop = Math.Max(0f, PercentageOnlineShop - 0.1f);
        if (UpdateAntiVirus < kYearAgo)
            PercentageAntiVirus = Math.Max(0f, PercentageAntiVirus - 0.1f);
    }

    /// <summary>
    /// Each rival still in business releases a game one month in three. Every January the charts
    /// of the year before are drawn up: its three best rated games, then the awards (game of the
    /// year, best graphics, best technology).
    /// </summary>
    public void calculateMonthlyEnemies()
    {
        foreach (Company kCompany in Companies)
            if (kCompany.IsEnemy && kCompany.Reputation >= -1f && UnityEngine.Random.Range(0, 3) == 0)
                EnemyGames.Add(newEnemyGame(kCompany, Timeline.Instance.Year));

        if (Timeline.Instance.Month == 1)
            drawUpCharts(Timeline.Instance.Year - 1);
    }

    private void drawUpCharts(int nYear)
    {
        List<(string sCompany, string sGame, float fRating, bool bHighRes, float fTechnology)> akEntries = EnemyGames.Where(g => g.Year == nYear)
            .Select(g => (g.CompanyName, g.Name, g.calculateGameRating(), g.getHighResolution(), g.getTechnology())).ToList();
        akEntries.AddRange(Boxes.Where(b => b.bRelease && b.nReleaseYear == nYear)
            .Select(b => (CompanyName, b.sBoxName, b.calculateGameRating(), b.getHighResolution(), b.getTechnology())));

        ChartsTrophies = new List<SaveData_ChartsTrophies>();
        if (akEntries.Count == 0)
            return;
        foreach (var kEntry in akEntries.OrderByDescending(e => e.fRating).Take(3))
            ChartsTrophies.Add(new SaveData_ChartsTrophies(kEntry.sCompany, kEntry.sGame));
        while (ChartsTrophies.Count < 3)
            ChartsTrophies.Add(new SaveData_ChartsTrophies("-", "-"));

        var kBest = akEntries.OrderByDescending(e => e.fRating).First();
        ChartsTrophies.Add(new SaveData_ChartsTrophies(kBest.sCompany, kBest.sGame));
        var akHighRes = akEntries.Where(e => e.bHighRes).OrderByDescending(e => e.fRating).ToList();
        ChartsTrophies.Add(akHighRes.Count > 0 ? new SaveData_ChartsTrophies(akHighRes[0].sCompany, akHighRes[0].sGame) : new SaveData_ChartsTrophies("-", "-"));
        var kBestTechnology = akEntries.OrderByDescending(e => e.fTechnology).First();
        ChartsTrophies.Add(new SaveData_ChartsTrophies(kBestTechnology.sCompany, kBestTechnology.sGame));
    }

    private EnemyProduct newEnemyGame(Company kCompany, int nYear)
    {
        string sName = s_asGameWords[UnityEngine.Random.Range(0, s_asGameWords.Length)] + " " + s_asGameWords[UnityEngine.Random.Range(0, s_asGameWords.Length)];
        float fQuality = Math.Clamp(40f + kCompany.Reputation * 50f + UnityEngine.Random.Range(-10f, 10f), 0f, 100f);
        return new EnemyProduct(sName, kCompany.LongName, (Genre)UnityEngine.Random.Range(1, Enum.GetValues(typeof(Genre)).Length), ProductPlatform.PC, 1,
            UnityEngine.Random.Range(0, 3), UnityEngine.Random.Range(1, 6), UnityEngine.Random.Range(0f, 15f), fQuality,
            UnityEngine.Random.Range(30f, 100f), UnityEngine.Random.Range(0, 2) == 0, UnityEngine.Random.Range(0, 2) == 0, "NONE", nYear);
    }

    /// <summary>A new company goes public on the stock market.</summary>
    public IEnumerator createNewShare()
    {
        yield return null;
        Company kCompany = new Company(s_asGameWords[UnityEngine.Random.Range(0, s_asGameWords.Length)] + " Holdings", UnityEngine.Random.Range(0.2f, 0.8f), false);
        kCompany.SharePrice = 10f + kCompany.Reputation * 40f;
        Companies.Add(kCompany);
    }

    /// <summary>A finished or deleted project leaves the studio's lists.</summary>
    public void removeProduct(Product kProduct)
    {
        if (kProduct is Game)
            Games.Remove((Game)kProduct);
        else
        {
            Engines.Remove((Engine)kProduct);
            EnginesInDevelopment.Remove((Engine)kProduct);
        }
    }
}
