using UnityEngine;

/// <summary>
/// A hotspot that lights up while the mouse is over it (or while all hotspots are shown).
/// </summary>
public class HighlightMe : MonoBehaviour
{
    public GameObject m_kHighlight;

    void Awake()
    {
        m_kHighlight.SetActive(false);
    }

    public void OnMouseOver()
    {
        m_kHighlight.SetActive(true);
    }

    public void OnMouseExit()
    {
        m_kHighlight.SetActive(false);
    }
}
