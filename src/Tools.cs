using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Look-ups of scene objects and resources, and money formatting.
/// </summary>
public static class Tools
{
    /// <summary>The component T of the active object with this name, or null.</summary>
    public static T findGameObject<T>(string sName)
    {
        GameObject kObject = GameObject.Find(sName);
        return kObject != null ? kObject.GetComponent<T>() : default(T);
    }

    /// <summary>The child of the active object sParent with this name, or null.</summary>
    public static GameObject findChild(string sParent, string sChild)
    {
        GameObject kParent = GameObject.Find(sParent);
        return kParent != null ? findGameObjectChild(kParent, sChild) : null;
    }

    /// <summary>A descendant of kParent with this name, inactive ones too, or null.</summary>
    public static GameObject findGameObjectChild(GameObject kParent, string sChild)
    {
        foreach (Transform kChild in kParent.transform)
        {
            if (kChild.name == sChild)
                return kChild.gameObject;
            GameObject kFound = findGameObjectChild(kChild.gameObject, sChild);
            if (kFound != null)
                return kFound;
        }
        return null;
    }

    public static T loadRessource<T>(string sPath) where T : Object
    {
        return Resources.Load<T>(sPath);
    }

    /// <summary>
    /// A number as the player reads money: thousands grouped, nDecimals decimals, and the currency
    /// unless bWithoutCurrency.
    /// </summary>
    public static string getMoneyNumber(string sNumber, int nDecimals, bool bWithoutCurrency = false)
    {
        decimal fNumber = decimal.Parse(sNumber, CultureInfo.InvariantCulture);
        string sText = fNumber.ToString("N" + nDecimals, CultureInfo.InvariantCulture);
        return bWithoutCurrency ? sText : sText + " " + GameData.Instance.Monetary;
    }

    /// <summary>The screen resolutions the player can choose.</summary>
    public static List<Resolution> supportedResolutions()
    {
        return new List<Resolution>(Screen.resolutions);
    }
}
