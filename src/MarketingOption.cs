/// <summary>
/// An advertising campaign for a box: its price a month and the months it still runs.
/// </summary>
public class MarketingOption
{
    public Box m_kProduct;
    public float m_fCostsPerMonth;
    public int m_nMonthsLeft;

    public MarketingOption(SaveData_MarketingOption kSave, Box kProduct)
    {
        m_kProduct = kProduct;
        m_fCostsPerMonth = kSave.m_fCostsPerMonth;
        m_nMonthsLeft = kSave.m_nMonthsLeft;
    }
}
