using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of a product's technology feedback: the technology's name and up to three thumbs.
/// </summary>
public class FeedbackListEntry : MonoBehaviour
{
    public Image kImgBackground;
    public Text kLbName;
    public Image kImgThumb1;
    public Image kImgThumb2;
    public Image kImgThumb3;
}
