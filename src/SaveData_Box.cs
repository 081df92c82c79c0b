/*
 * Holds a serializable copy of a Box for saving. The constructor copies each field, turning the
 * included games into SaveData_Game entries and the distributor contract into a SaveData_Contract.
 * Enumerations, numbers and strings are taken over as they are. The goodies list and both trend
 * lists are assigned as references, so the copy and the live box share those list objects.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SaveData_Box {
 public bool PATCHED;
    public string sBoxName;
    public ProductPlatform ePlatform;
    public int nSystem;
    public List<SaveData_Game> akIncludedProducts;
    public List<Goodies> eIncludedGoodies;
    public ManualType eManual;
    public BoxType eBox;
    public ProductionState eState;
    public Quality eCP;
    public Quality eCover;
    public Quality eQualityManual;
    public int nInStorage;
    public int nReProduction;
    public int nInProduction;
    public int nSold;
    public int nSoldLastMonth;
    public int nScore;
    public float fStartPrice;
    public float fPriceToSell;
    public string sDistributor;
    public SaveData_Contract kDistributor;
    public bool bInProduction;
    public int nFinishDay;
    public int nFinishMonth;
    public int nFinishYear;
    public bool bCanSellOffCheap;
    public int nReleaseDay;
    public int nReleaseMonth;
    public int nReleaseYear;
    public bool bRelease;
    public float fRandomQuality;
    public float fYourShare;
    public float CostsProduction;
    public float CostsMarketing;
    public float IncomeContract;
    public float IncomeSoldCopies;
    public float IncomeSellOffCheap;
    public System.Collections.Generic.List<int>  SalesTrend;
    public System.Collections.Generic.List<int>  PriceTrend;
    public bool Statistics;

    /// <summary>
    /// A step that throws, such as an included game that cannot be converted, stops the copy and
    /// the save with it, so no box is saved with its later fields missing.
    /// </summary>
    public SaveData_Box(Box _box) {
        this.sBoxName = _box.sBoxName;
        this.ePlatform = _box.ePlatform;
        this.nSystem = _box.nSystem;
        List<SaveData_Game> akGames = new List<SaveData_Game>();
        // Games are converted one by one in their original order, so their positions match those
        // in the box.
        foreach (Game kGame in _box.akIncludedProducts) {
            akGames.Add(new SaveData_Game(kGame));
        }
        this.akIncludedProducts = akGames;
        this.eIncludedGoodies = _box.eIncludedGoodies;
        this.eManual = _box.eManual;
        this.eBox = _box.eBox;
        this.eState = _box.eState;
        this.eCP = _box.eCP;
        this.eCover = _box.eCover;
        this.eQualityManual = _box.eQualityManual;
        this.nInStorage = _box.nInStorage;
        this.nReProduction = _box.nReProduction;
        this.nInProduction = _box.nInProduction;
        this.nSold = _box.nSold;
        // If reading nSoldLastMonth from the box throws, 0 is saved instead of stopping the copy.
        try {
            this.nSoldLastMonth = _box.nSoldLastMonth;
        } catch {
            this.nSoldLastMonth = 0;
        }
        this.nScore = _box.nScore;
        this.fStartPrice = _box.fStartPrice;
        this.fPriceToSell = _box.fPriceToSell;
        this.sDistributor = _box.sDistributor;
        try {
            // SaveData_Contract reads members of its argument straight away, so a box with no
            // distributor throws there and is saved with kDistributor null. Any other failure
            // inside the contract copy gives the same result. A contract holding a box copies that
            // box in turn, so the two constructors nest.
            this.kDistributor = new SaveData_Contract(_box.kDistributor);
        } catch {
            this.kDistributor = null;
        }
        this.bInProduction = _box.bInProduction;
        this.nFinishDay = _box.nFinishDay;
        this.nFinishMonth = _box.nFinishMonth;
        this.nFinishYear = _box.nFinishYear;
        this.bCanSellOffCheap = _box.bCanSellOffCheap;
        this.nReleaseDay = _box.nReleaseDay;
        this.nReleaseMonth = _box.nReleaseMonth;
        this.nReleaseYear = _box.nReleaseYear;
        this.bRelease = _box.bRelease;
        this.fRandomQuality = _box.fRandomQuality;
        this.fYourShare = _box.fYourShare;
        this.PATCHED = _box.PATCHED;
        this.CostsProduction = _box.CostsProduction;
        this.CostsMarketing = _box.CostsMarketing;
        this.IncomeContract = _box.IncomeContract;
        this.IncomeSoldCopies = _box.IncomeSoldCopies;
        this.IncomeSellOffCheap = _box.IncomeSellOffCheap;
        this.SalesTrend = _box.SalesTrend;
        this.PriceTrend = _box.PriceTrend;
        this.Statistics = _box.Statistics;
    }
}
