using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of the games magazine: a title, a popularity bar and its trend arrow.
/// </summary>
public class MagazineEntry : MonoBehaviour
{
    public Text kTitle;
    public GameObject kProgressbar;
    public Image kProgress;
    public Image kTrend;

    /// <summary>A new row's bar starts empty; the magazine fills it to the popularity.</summary>
    void Awake()
    {
        kProgress.fillAmount = 0f;
    }
}
