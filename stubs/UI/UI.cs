// Stand-in for Unity's UI components (UnityEngine.UI) and UnityEvents: value holders whose events
// call their listeners, as the UI does when a player types, clicks or ticks.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> m_akListeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { m_akListeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction kCall in m_akListeners.ToArray())
                kCall();
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> m_akListeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { m_akListeners.Add(call); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> kCall in m_akListeners.ToArray())
                kCall(arg0);
        }
    }
}

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight
    }

    public enum FontStyle
    {
        Normal, Bold, Italic, BoldAndItalic
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }

    public class Image : Graphic
    {
        public enum Type
        {
            Simple, Sliced, Tiled, Filled
        }

        public Sprite sprite;
        public Sprite overrideSprite;
        public Type type;
        /// <summary>
        /// A plain field with no clamp; Unity's Image keeps fillAmount within 0..1.
        /// </summary>
        public float fillAmount = 1f;
    }

    public class Text : Graphic
    {
        /// <summary>
        /// A plain field, so null stays null; Unity's Text turns a null text into an empty string.
        /// </summary>
        public string text = "";
        public Font font;
        public int fontSize = 14;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public bool resizeTextForBestFit;
    }

    public struct SpriteState
    {
        public Sprite highlightedSprite { get; set; }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        public SpriteState spriteState;

        public Image image
        {
            get { return GetComponent<Image>(); }
        }

        /// <summary>Whether the pointer is over it (it shows its highlighted state).</summary>
        public bool highlighted { get; private set; }

        public void OnPointerEnter(PointerEventData eventData)
        {
            // This is set even when interactable is false; Unity shows a non-interactable
            // selectable in its disabled state instead.
            highlighted = true;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            highlighted = false;
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged = new ToggleEvent();
        bool m_bIsOn;

        /// <summary>A change calls the listeners, as a tick does.</summary>
        public bool isOn
        {
            get { return m_bIsOn; }
            set
            {
                if (m_bIsOn == value)
                    return;
                m_bIsOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        /// <summary>1 shows the top of the content, 0 its bottom.</summary>
        public float verticalNormalizedPosition = 1f;
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        public SliderEvent onValueChanged = new SliderEvent();
        float m_fValue;

        public float value
        {
            get { return m_fValue; }
            set
            {
                if (m_fValue == value)
                    return;
                // No clamp or rounding: Unity's Slider keeps value within minValue and maxValue, 0
                // to 1 by default.
                m_fValue = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }

        public OnChangeEvent onValueChanged = new OnChangeEvent();
        string m_sText = "";
        Graphic m_kPlaceholder;

        /// <summary>The text shown while the field is empty, a child "Placeholder" as in Unity's own input field.</summary>
        public Graphic placeholder
        {
            get
            {
                // Made on first read, so it is never null; Unity's InputField gives whatever was
                // assigned, possibly null.
                if (m_kPlaceholder == null)
                {
                    GameObject kObject = new GameObject("Placeholder");
                    kObject.transform.SetParent(transform);
                    m_kPlaceholder = kObject.AddComponent<Text>();
                }
                return m_kPlaceholder;
            }
        }

        public string text
        {
            get { return m_sText; }
            set
            {
                if (m_sText == value)
                    return;
                m_sText = value ?? "";
                onValueChanged.Invoke(m_sText);
            }
        }
    }
}
