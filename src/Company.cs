using System;

/// <summary>
/// A company of the games market: a rival (IsEnemy) or a partner such as a publisher. Reputation
/// runs from -1 to 1; below -1 a rival is out of business.
/// </summary>
[Serializable]
public class Company
{
    public string LongName { get; set; }
    public float Reputation { get; set; }
    public bool IsEnemy { get; set; }

    public Company(string sLongName, float fReputation, bool bIsEnemy)
    {
        LongName = sLongName;
        Reputation = fReputation;
        IsEnemy = bIsEnemy;
    }
}
