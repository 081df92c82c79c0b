using System;

/// <summary>
/// A contract with a company: publishing, distribution, online or a commissioned work. Quality,
/// share and mood are shares from 0 to 1; nSystem -1 and eGenre 0 mean any system and any genre.
/// </summary>
public class Contract
{
    public string sContractName;
    public Company kCompany;
    public ContractType eType;
    public int nDeadlineDay;
    public int nDeadlineMonth;
    public int nDeadlineYear;
    public Genre eGenre;
    public ProductPlatform ePlatform;
    public int nSystem;
    public float fQuality;
    public float fShare;
    public float fPurchase;
    public float fPenalty;
    public float fMood;
    public Box kBoxes;
    public Game kGames;
    public bool bSigned;
    public bool bUsed;
    public string sMilestone = string.Empty;

    public Contract()
    {
    }

    /// <summary>The contract of a save game; its game is found again by name among the studio's games.</summary>
    public Contract(SaveData_Contract kSave)
    {
        sContractName = kSave.sContractName;
        kCompany = kSave.kCompany;
        eType = kSave.eType;
        nDeadlineDay = kSave.nDeadlineDay;
        nDeadlineMonth = kSave.nDeadlineMonth;
        nDeadlineYear = kSave.nDeadlineYear;
        eGenre = kSave.eGenre;
        ePlatform = kSave.ePlatform;
        nSystem = kSave.nSystem;
        fQuality = kSave.fQuality;
        fShare = kSave.fShare;
        fPurchase = kSave.fPurchase;
        fPenalty = kSave.fPenalty;
        fMood = kSave.fMood;
        kBoxes = kSave.kBoxes != null ? new Box(kSave.kBoxes) : null;
        kGames = kSave.kGames != "NONE" ? GameData.Instance.Games.Find(g => g.Name == kSave.kGames) : null;
        bSigned = kSave.bSigned;
        bUsed = kSave.bUsed;
        sMilestone = kSave.sMilestone;
    }
}
