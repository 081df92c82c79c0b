/*
 * The saved form of a marketing option: its box as a SaveData_Box, its cost per month and its
 * months left.
 */
using System;

[Serializable]
public class SaveData_MarketingOption
{
    public SaveData_Box m_kProduct;
    public float m_fCostsPerMonth;
    public int m_nMonthsLeft;

    public SaveData_MarketingOption(MarketingOption kOption, SaveData_Box kProduct)
    {
        m_kProduct = kProduct;
        m_fCostsPerMonth = kOption.m_fCostsPerMonth;
        m_nMonthsLeft = kOption.m_nMonthsLeft;
    }
}
