using System;

/// <summary>
/// A piece of furniture, electrical goods or a car for the player's home; item n of a type can be
/// had once item n - 1 is bought.
/// </summary>
[Serializable]
public class HomeItem
{
    public HomeAccessoires eItemType;
    public int nID;
    public bool bBought;

    public HomeItem(HomeAccessoires eItemType, int nID, bool bBought)
    {
        this.eItemType = eItemType;
        this.nID = nID;
        this.bBought = bBought;
    }
}
