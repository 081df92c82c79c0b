/*
 * Serializable pair of a company name and a game name; one constructor sets both, the other leaves
 * them null.
 */
using System;

[Serializable]
public class SaveData_ChartsTrophies {
    public string CompanyName;
    public string GameName;

    public SaveData_ChartsTrophies() {
    }

    public SaveData_ChartsTrophies(string sCompanyName, string sGameName) {
        this.CompanyName = sCompanyName;
        this.GameName = sGameName;
    }
}
