using System;
using System.Globalization;
using System.Linq;

/// <summary>
/// The game's date, one instance, Timeline.Instance. It runs by the speed (days a second: paused,
/// 1, 3 or 7); each new month starts the GameManager's month: newMonth, then monthlyUpdate1 to 5.
/// </summary>
public class Timeline
{
    private static readonly float[] s_afDaysPerSecond = { 0f, 1f, 3f, 7f };

    public static Timeline Instance { get; set; }

    private DateTime m_kTime;
    private float m_fDays;
    private int m_nMonth;

    public Timeline(DateTime kStart)
    {
        m_kTime = kStart;
        m_nMonth = kStart.Month;
        Speed = (int)GameSpeed.Normal;
    }

    public DateTime Time
    {
        get { return m_kTime; }
    }

    public int Day
    {
        get { return m_kTime.Day; }
    }

    public int Month
    {
        get { return m_kTime.Month; }
    }

    public int Year
    {
        get { return m_kTime.Year; }
    }

    public int Speed { get; set; }

    /// <summary>The month already run; a loaded game sets its own so that loading starts no month.</summary>
    public int SetMonthAfterSave
    {
        get { return m_nMonth; }
        set { m_nMonth = value; }
    }

    public void update(float fDeltaTime)
    {
        m_fDays += fDeltaTime * s_afDaysPerSecond[Math.Clamp(Speed, 0, s_afDaysPerSecond.Length - 1)];
        while (m_fDays >= 1f)
        {
            m_fDays -= 1f;
            m_kTime = m_kTime.AddDays(1);
            endSeminars();
            endResearch();
            if (m_kTime.Month != m_nMonth)
            {
                m_nMonth = m_kTime.Month;
                startMonth();
            }
        }
    }

    private void startMonth()
    {
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");
        kGameManager.newMonth();
        kGameManager.StartCoroutine(kGameManager.monthlyUpdate1());
        kGameManager.StartCoroutine(kGameManager.monthlyUpdate2());
        kGameManager.StartCoroutine(kGameManager.monthlyUpdate3());
        kGameManager.monthlyUpdate4();
        kGameManager.StartCoroutine(kGameManager.monthlyUpdate5());
    }

    /// <summary>The month's balance of the account goes into the books.</summary>
    public void checkFinancials()
    {
        GameData.Instance.Financials.Add(GameData.Instance.CorporateAccount);
    }

    /// <summary>The office rent: 4,000 a month, 10,000 for the large office.</summary>
    public void addRent()
    {
        float fRent = GameData.Instance.LargeOffice ? 10000f : 4000f;
        GameData.Instance.CorporateAccount -= (decimal)fRent;
        GameData.Instance.BalanceSheets.Last().OutgoingsRent += fRent;
    }

    /// <summary>The days left of the employee's seminar; 0 when the employee is in none.</summary>
    public int checkSeminars(Employee kEmployee)
    {
        foreach (var kSeminar in GameData.Instance.Seminar)
            if (kSeminar.Value == kEmployee)
                return Math.Max(0, (seminarEnd(kSeminar.Key) - m_kTime).Days);
        return 0;
    }

    /// <summary>A seminar that has ended gives its employee a star of quality and frees them.</summary>
    private void endSeminars()
    {
        foreach (var kSeminar in GameData.Instance.Seminar.Where(s => seminarEnd(s.Key) <= m_kTime).ToList())
        {
            GameData.Instance.Seminar.Remove(kSeminar.Key);
            kSeminar.Value.Quality = Math.Min(Defines.Employees.MaxQuality, kSeminar.Value.Quality + 1);
            kSeminar.Value.InProject = false;
            kSeminar.Value.AssignedProject = string.Empty;
        }
    }

    /// <summary>Research whose days have passed: the technology is the studio's own.</summary>
    private void endResearch()
    {
        foreach (NewTechnology kResearch in GameData.Instance.Researched.Where(t => t.InResearch && t.ResearchStartDate.AddDays(t.ProductionDays) <= m_kTime))
        {
            kResearch.InResearch = false;
            kResearch.Own = true;
        }
    }

    private static DateTime seminarEnd(string sKey)
    {
        return DateTime.ParseExact(sKey.Split(';')[0], "yyyy-MM-dd", CultureInfo.InvariantCulture);
    }
}
