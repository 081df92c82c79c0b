/*
 * Builds a help box under the "Hud Canvas" object: a sliced background Image with a black Text
 * child. It moves the box between a parked spot below the canvas's bottom-right corner and a
 * raised spot where most of it shows. Awake builds the box only when GameData.Instance.HelpSystem
 * is set. Text comes either from the caller or from Texts.HelpSystem by nTextID. GameManager's
 * HelpSystemID and HelpSystemActive record what is currently up.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class HelpSystem : MonoBehaviour 
{
    /// <summary>
    /// Compared with GameManager.HelpSystemID, which is 0 while nothing is shown, so an instance
    /// left at 0 hides the box instead of showing it.
    /// </summary>
    public int nTextID = 0;

    Image m_kBackground = null;
    Text m_kText = null;

    public HelpSystem()
    {      
    }

    /// <summary>
    /// Builds the same box as Awake but without checking GameData.Instance.HelpSystem; each call
    /// makes new objects and repoints both fields at them.
    /// </summary>
    public void createCodeBasedHelpSystem()
    {
        GameObject kBackground = new GameObject("HelpSystemBox");
        kBackground.transform.SetParent(Tools.findGameObject<RectTransform>("Hud Canvas"), false);

        m_kBackground = kBackground.AddComponent<Image>();

        GameObject kText = new GameObject("HelpSystemText");                  
        kText.transform.SetParent(kBackground.GetComponent<Image>().rectTransform, false);
        m_kText = kText.AddComponent<Text>();

        Sprite kBoxSprite = Resources.Load("Textures/_HelperGraphics/info_icon_box4", typeof(Sprite)) as Sprite;
        m_kBackground.sprite = kBoxSprite;
        m_kBackground.type = Image.Type.Sliced;

        m_kText.fontSize = 22;
        m_kText.resizeTextForBestFit = false;
        m_kText.alignment = TextAnchor.UpperLeft;
        m_kText.font = Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font;
        m_kText.color = Color.black;

        setDefault();
    }

    void Awake()
    {           
        // The object is switched off before any UI exists, so both fields stay null and the show
        // and hide methods would throw on them.
        if (!GameData.Instance.HelpSystem)
        {
            gameObject.SetActive(false);
            return;
        }

        GameObject kBackground = new GameObject("HelpSystemBox");
        kBackground.transform.SetParent(Tools.findGameObject<RectTransform>("Hud Canvas"), false);

        m_kBackground = kBackground.AddComponent<Image>();

        GameObject kText = new GameObject("HelpSystemText");
        kText.transform.SetParent(kBackground.GetComponent<Image>().rectTransform, false);
        m_kText = kText.AddComponent<Text>();
       
        Sprite kBoxSprite = Resources.Load("Textures/_HelperGraphics/info_icon_box4", typeof(Sprite)) as Sprite;
        m_kBackground.sprite = kBoxSprite;
        m_kBackground.type = Image.Type.Sliced;

        m_kText.fontSize = 22;
        m_kText.resizeTextForBestFit = false;
        m_kText.alignment = TextAnchor.UpperLeft;
        m_kText.font = Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font;
        m_kText.color = Color.black;
        setDefault();
    }

    /// <summary>
    /// Parks the box: anchored at the canvas's bottom-right corner, 40 in from the right and moved
    /// down its full 350 height, so its top edge meets the canvas bottom. The text stretches over
    /// the box with size -80 and offset (-40, 40), which leaves a 40-unit margin on each side (520
    /// by 270).
    /// </summary>
    void setDefault()
    {
        m_kBackground.rectTransform.pivot = new Vector2(1, 0);
        m_kBackground.rectTransform.anchorMin = new Vector2(1, 0);
        m_kBackground.rectTransform.anchorMax = new Vector2(1, 0);
        m_kBackground.rectTransform.sizeDelta = new Vector2(600, 350);
        m_kBackground.rectTransform.anchoredPosition = new Vector2(-40, -350);

        m_kText.rectTransform.pivot = new Vector2(1, 0);
        m_kText.rectTransform.anchorMin = new Vector2(0, 0);
        m_kText.rectTransform.anchorMax = new Vector2(1, 1);
        m_kText.rectTransform.sizeDelta = new Vector2(-80, -80);
        m_kText.rectTransform.anchoredPosition = new Vector2(-40, 40);
    }


    /// <summary>
    /// Setting HelpSystemID to 0 makes a following id-based call with a nonzero nTextID show its
    /// text instead of toggling off.
    /// </summary>
    public void onShowHelpSystem(string sText)
    {
        setDefault();
       
        m_kText.text = sText;
        Tools.findGameObject<GameManager>("GameManager").HelpSystemID = 0;

        // Putting the bottom edge 50 below the canvas leaves 300 of the 350 units visible;
        // setDefault above first undoes any earlier raise.
        m_kBackground.rectTransform.anchoredPosition = new Vector2(-40, -50);
       
        Tools.findGameObject<GameManager>("GameManager").HelpSystemActive = true;        
    }


    /// <summary>
    /// Calling again with the id already shown hides the box as onHideHelpSystem does, so a repeat
    /// click hides the box and the next one shows it again.
    /// </summary>
    public void onShowHelpSystem()
    {
        setDefault();
       
        if (Tools.findGameObject<GameManager>("GameManager").HelpSystemID == nTextID)
        {
            onHideHelpSystem();
            return;
        }

        Tools.findGameObject<GameManager>("GameManager").HelpSystemID = nTextID;

        m_kText.text = Texts.HelpSystem(nTextID.ToString());

        m_kBackground.rectTransform.anchoredPosition = new Vector2(-40, -50);

        Tools.findGameObject<GameManager>("GameManager").HelpSystemActive = true;        
    }


    /// <summary>
    /// Clears the flag and HelpSystemID before moving the box off-screen, so the help just hidden
    /// can be shown again.
    /// </summary>
    public void onHideHelpSystem()
    {
        Tools.findGameObject<GameManager>("GameManager").HelpSystemActive = false;
        Tools.findGameObject<GameManager>("GameManager").HelpSystemID = 0;
        setDefault();
    }
}
