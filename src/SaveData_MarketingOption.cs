using System;

[Serializable]
public class SaveData_MarketingOption
{
    public SaveData_Box m_kProduct;

    public SaveData_MarketingOption(MarketingOption kOption, SaveData_Box kProduct)
    {
        m_kProduct = kProduct;
    }
}
