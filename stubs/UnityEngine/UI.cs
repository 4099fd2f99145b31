// Stand-in for the Unity engine: UnityEngine.UI, the controls of the screens with their state (text,
// sprite, colour, on/off, interactable) and their events. Nothing is drawn: Engine.Dump shows them.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : Behaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }

    public class Text : Graphic
    {
        private const float FontSize = 14f;

        public string text = "";

        /// <summary>The width of the longest line: a full em for each CJK character, half for the others.</summary>
        public float preferredWidth
        {
            get
            {
                float widest = 0f;
                foreach (string line in (text ?? "").Split('\n'))
                {
                    float w = 0f;
                    foreach (char c in line)
                    {
                        w += c >= '\u2e80' ? FontSize : FontSize / 2f;
                    }
                    widest = System.Math.Max(widest, w);
                }
                return widest;
            }
        }

        public float preferredHeight
        {
            get { return (text ?? "").Split('\n').Length * FontSize * 1.2f; }
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;

        /// <summary>Sizes the image to its sprite.</summary>
        public void SetNativeSize()
        {
            if (sprite != null)
            {
                rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
            }
        }
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable && enabled && gameObject.activeInHierarchy)
            {
                onClick.Invoke();
            }
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        private bool on;

        public ToggleEvent onValueChanged { get; private set; } = new ToggleEvent();

        /// <summary>Setting a new value fires onValueChanged; setting the same value does nothing.</summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on != value)
                {
                    on = value;
                    onValueChanged.Invoke(value);
                }
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable && enabled && gameObject.activeInHierarchy)
            {
                isOn = !isOn;
            }
        }
    }

    /// <summary>Only a marker here: nothing assigns toggles to a group.</summary>
    public class ToggleGroup : Behaviour
    {
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class ScrollRect : Behaviour, IDragHandler
    {
        /// <summary>1 is the top, 0 the bottom; a drag may pull it past an end until the frame of the release is over.</summary>
        public float verticalNormalizedPosition = 1f;

        /// <summary>
        /// The content (the first child; the prefab links it in Unity) follows the pointer: dragged up by its own
        /// height, it goes from the top to the bottom.
        /// </summary>
        public void OnDrag(PointerEventData eventData)
        {
            RectTransform c = transform.childCount > 0 ? transform.GetChild(0) as RectTransform : null;
            if (c != null && c.sizeDelta.y > 0f)
            {
                verticalNormalizedPosition -= eventData.delta.y / c.sizeDelta.y;
                Engine.Pulled(this);
            }
        }
    }
}
