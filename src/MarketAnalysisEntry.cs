/*
 * Holds the background, logo, name and popularity image of one market analysis row.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarketAnalysisEntry : MonoBehaviour 
{
    public Image kImgBackground;
    public Image kImgCompanyLogo;
    public Text kLbCompanyName;
    public Image kImgCompanyPopularity;
}
