using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of a scroll list: its striped background, its name, the plus of a group that opens, and
/// the button that is clicked.
/// </summary>
public class ListButton : MonoBehaviour
{
    public Image m_kImage;
    public Text m_kNameLabel;
    public Image kImgPlus;
    public Button m_kButton;
}
