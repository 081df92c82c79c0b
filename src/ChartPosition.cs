using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A place of the game shop's charts: the company and its game.
/// </summary>
public class ChartPosition : MonoBehaviour
{
    public Text CompanyName;
    public Text GameName;
}
