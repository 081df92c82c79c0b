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
    public float SharePrice { get; set; }

    public Company(string sLongName, float fReputation, bool bIsEnemy)
    {
        LongName = sLongName;
        Reputation = fReputation;
        IsEnemy = bIsEnemy;
    }

    /// <summary>
    /// A month on the market: reputation drifts back towards the middle; a rival whose reputation
    /// fell below -1 goes out of business and leaves the market (false: the list has changed).
    /// </summary>
    public bool monthlyUpdate()
    {
        if (Reputation < -1f)
        {
            GameData.Instance.Companies.Remove(this);
            return false;
        }
        Reputation += (0.5f - Reputation) * 0.05f;
        return true;
    }
}
