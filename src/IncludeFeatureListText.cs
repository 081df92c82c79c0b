using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of a list of the features a product includes: its label.
/// </summary>
public class IncludeFeatureListText : MonoBehaviour
{
    public Text m_kLabel;
}
