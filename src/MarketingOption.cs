/// <summary>
/// An advertising campaign for a box.
/// </summary>
public class MarketingOption
{
    public Box m_kProduct;

    public MarketingOption(SaveData_MarketingOption kSave, Box kProduct)
    {
        m_kProduct = kProduct;
    }
}
