/*
 * Holds a released box's make-up, production, sales and books, and works out its ratings from the
 * games it contains. The save constructor copies every field; it rebuilds the games through
 * getGame and rebuilds the distributor contract, whose own constructor rebuilds its box in turn.
 * The query methods merge the games in different ways: quality and bugs use the mean, technology,
 * languages and resolution use the best game, and the yes/no features count if any one game has
 * them. calculateGameRating passes these merged values to Game.rating, the same formula used for
 * single games and rival games.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A released package of one or more games for one system: its make-up, production and stock,
/// sales, prices and books. Its ratings are those of the games it holds.
/// </summary>
public class Box
{
    public bool PATCHED;
    public string sBoxName;
    public ProductPlatform ePlatform;
    public int nSystem;
    public List<Game> akIncludedProducts = new List<Game>();
    public List<Goodies> eIncludedGoodies = new List<Goodies>();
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
    public Contract kDistributor;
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
    public List<int> SalesTrend = new List<int>();
    public List<int> PriceTrend = new List<int>();
    public bool Statistics;

    public Box()
    {
    }

    /// <summary>The box of a save game; its games and its distribution contract are built anew.</summary>
    public Box(SaveData_Box kSave)
    {
        PATCHED = kSave.PATCHED;
        sBoxName = kSave.sBoxName;
        ePlatform = kSave.ePlatform;
        nSystem = kSave.nSystem;
        // Each saved game entry becomes a Game again through getGame, in the saved order.
        akIncludedProducts = kSave.akIncludedProducts.Select(g => g.getGame()).ToList();
        eIncludedGoodies = kSave.eIncludedGoodies;
        eManual = kSave.eManual;
        eBox = kSave.eBox;
        eState = kSave.eState;
        eCP = kSave.eCP;
        eCover = kSave.eCover;
        eQualityManual = kSave.eQualityManual;
        nInStorage = kSave.nInStorage;
        nReProduction = kSave.nReProduction;
        nInProduction = kSave.nInProduction;
        nSold = kSave.nSold;
        nSoldLastMonth = kSave.nSoldLastMonth;
        nScore = kSave.nScore;
        fStartPrice = kSave.fStartPrice;
        fPriceToSell = kSave.fPriceToSell;
        sDistributor = kSave.sDistributor;
        // The saved distributor contract is rebuilt only if one exists; otherwise the box has
        // none.
        kDistributor = kSave.kDistributor != null ? new Contract(kSave.kDistributor) : null;
        bInProduction = kSave.bInProduction;
        nFinishDay = kSave.nFinishDay;
        nFinishMonth = kSave.nFinishMonth;
        nFinishYear = kSave.nFinishYear;
        bCanSellOffCheap = kSave.bCanSellOffCheap;
        nReleaseDay = kSave.nReleaseDay;
        nReleaseMonth = kSave.nReleaseMonth;
        nReleaseYear = kSave.nReleaseYear;
        bRelease = kSave.bRelease;
        fRandomQuality = kSave.fRandomQuality;
        fYourShare = kSave.fYourShare;
        CostsProduction = kSave.CostsProduction;
        CostsMarketing = kSave.CostsMarketing;
        IncomeContract = kSave.IncomeContract;
        IncomeSoldCopies = kSave.IncomeSoldCopies;
        IncomeSellOffCheap = kSave.IncomeSellOffCheap;
        SalesTrend = kSave.SalesTrend;
        PriceTrend = kSave.PriceTrend;
        Statistics = kSave.Statistics;
    }

    /// <summary>The games' mean quality in percent, shifted by the box's own random share.</summary>
    public float calculateGameQuality()
    {
        // An empty box has quality 0, because Average throws on an empty sequence.
        if (akIncludedProducts.Count == 0)
            return 0f;
        // With games of 60 and 80 and an fRandomQuality of 5, the result is 75; games of 98 and
        // 100 would give 104, which is clamped to 100.
        return Math.Clamp(akIncludedProducts.Average(g => g.calculateGameQuality()) + fRandomQuality, 0f, 100f);
    }

    public float calculateGameRating()
    {
        // Averaged quality and bugs are combined with the best technology, resolution and language
        // count found among the games.
        return Game.rating(calculateGameQuality(), getTechnology(), getResolutionValue(), getLanguage(), getBugs());
    }

    public float getBugs()
    {
        // The mean bug percent of the games, or 0 for an empty box.
        return akIncludedProducts.Count == 0 ? 0f : akIncludedProducts.Average(g => g.Bugs);
    }

    public bool getHighResolution()
    {
        // One high-resolution game makes the whole box high resolution; an empty box gives false.
        return akIncludedProducts.Exists(g => g.getHighResolution());
    }

    public float getTechnology()
    {
        // The most up-to-date game decides; Max would throw on an empty list, hence the guard.
        return akIncludedProducts.Count == 0 ? 0f : akIncludedProducts.Max(g => g.getTechnology());
    }

    public bool getCopyProtection()
    {
        return akIncludedProducts.Exists(g => g.getCopyProtection());
    }

    public string getLicense()
    {
        // The first licensed game in list order supplies the name; if none is licensed, the box
        // reports "NONE".
        Game kLicensed = akIncludedProducts.Find(g => g.getLicense() != "NONE");
        return kLicensed != null ? kLicensed.getLicense() : "NONE";
    }

    public bool getMultiplayer()
    {
        return akIncludedProducts.Exists(g => g.getMultiplayer());
    }

    public int getLanguage()
    {
        // The game with the most languages decides.
        return akIncludedProducts.Count == 0 ? 0 : akIncludedProducts.Max(g => g.Languages);
    }

    public int getResolutionValue()
    {
        // The highest resolution step among the games decides.
        return akIncludedProducts.Count == 0 ? 0 : akIncludedProducts.Max(g => g.Resolution);
    }
}
