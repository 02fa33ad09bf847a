// Stand-in for Unity's UGUI (UnityEngine.UI, UnityEngine.EventSystems): widgets keep what they show and
// raise their events; the host taps them through OnPointerClick.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Widgets hold the values they show and raise UnityEvents on a change or on an OnPointerClick
    /// while interactable and active; a Toggle turned on switches off the rest of its ToggleGroup.
    /// </summary>
    public class UIBehaviour : MonoBehaviour { }
    public class PointerEventData { public Vector2 delta, position; }
    public interface IDragHandler { void OnDrag(PointerEventData e); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData e); }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour { public Color color = Color.white; }
    public class Text : Graphic { public string text = ""; public int fontSize = 14; }
    public class Image : Graphic { public Sprite sprite; }

    public class Selectable : UIBehaviour { public bool interactable = true; }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public void OnPointerClick(PointerEventData e) { if (interactable && isActiveAndEnabled) onClick.Invoke(); }
    }

    public class ToggleGroup : UIBehaviour
    {
        public bool allowSwitchOff;
        internal readonly List<Toggle> toggles = new List<Toggle>();
        internal void TurnedOn(Toggle t) { foreach (var o in toggles.ToArray()) if (o != t && o.isOn) o.isOn = false; }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        ToggleGroup groupValue;
        bool on;
        public ToggleGroup group
        {
            get => groupValue;
            set { groupValue?.toggles.Remove(this); groupValue = value; if (value != null && !value.toggles.Contains(this)) value.toggles.Add(this); }
        }
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (on) groupValue?.TurnedOn(this);
                onValueChanged.Invoke(on);
            }
        }
        public void OnPointerClick(PointerEventData e)
        {
            if (!interactable || !isActiveAndEnabled) return;
            if (on && groupValue != null && !groupValue.allowSwitchOff) return;
            isOn = !on;
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue = 0, maxValue = 1;
        float v;
        public float value { get => v; set { var n = Mathf.Clamp(value, minValue, maxValue); if (n == v) return; v = n; onValueChanged.Invoke(v); } }
    }

    public class ScrollRect : UIBehaviour, IDragHandler
    {
        public RectTransform content, viewport;
        public bool horizontal = true, vertical = true;
        public virtual void OnDrag(PointerEventData e)
        {
            if (content == null) return;
            var d = e.delta;
            // Moves content by the raw drag delta with no viewport bounds or elasticity, unlike
            // Unity's ScrollRect.
            content.anchoredPosition += new Vector2(horizontal ? d.x : 0, vertical ? d.y : 0);
        }
    }
}
