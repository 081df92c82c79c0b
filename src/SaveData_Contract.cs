/*
 * Holds a serializable copy of a Contract for saving: values are taken over directly, an attached
 * box is copied as a SaveData_Box, and the game is kept only by name.
 */
using System;

[Serializable]
public class SaveData_Contract {
    public string sContractName;
    /// <summary>
    /// The company is assigned directly, not converted to a save type.
    /// </summary>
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
    public SaveData_Box kBoxes = null;
    public string kGames;
    public bool bSigned;
    public bool bUsed;
    public string sMilestone;

    public SaveData_Contract(Contract contract) {
        this.sContractName = contract.sContractName;
        this.kCompany = contract.kCompany;
        this.eType = contract.eType;
        this.nDeadlineDay = contract.nDeadlineDay;
        this.nDeadlineMonth = contract.nDeadlineMonth;
        this.nDeadlineYear = contract.nDeadlineYear;
        this.eGenre = contract.eGenre;
        this.ePlatform = contract.ePlatform;
        this.nSystem = contract.nSystem;
        this.fQuality = contract.fQuality;
        this.fShare = contract.fShare;
        this.fPurchase = contract.fPurchase;
        this.fPenalty = contract.fPenalty;
        this.fMood = contract.fMood;
        this.bSigned = contract.bSigned;
        this.bUsed = contract.bUsed;
        // Without a box, kBoxes keeps its null initializer; a box is copied through SaveData_Box,
        // which in turn copies its own distributor contract.
        if (contract.kBoxes != null) {
            this.kBoxes = new SaveData_Box(contract.kBoxes);
        }
        this.sMilestone = contract.sMilestone;
        // Only the game's Name is kept, and "NONE" stands for a contract without a game.
        if (contract.kGames != null) {
            this.kGames = contract.kGames.Name;
        }
        else {
            this.kGames = "NONE";
        }
    }
}
