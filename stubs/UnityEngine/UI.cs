// Stand-in for Unity's uGUI (UnityEngine.UI), UnityEvents (UnityEngine.Events) and the EventSystems interfaces: plain state holders.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        [SerializeField] List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (var call in calls.ToArray()) call(); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }

    public class BaseEventData { }

    public class PointerEventData : BaseEventData { }

    public abstract class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] Material m_Material;
        static readonly Material defaultMaterial = new Material { name = "Default UI Material" };
        public virtual Color color { get => m_Color; set => m_Color = value; }
        public virtual Material material { get => m_Material ? m_Material : defaultMaterial; set => m_Material = value; }
        public RectTransform rectTransform => transform as RectTransform;
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        [field: SerializeField] public Sprite sprite { get; set; }
        public virtual float preferredWidth => sprite != null ? sprite.rect.width : 0f;
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
    }

    public class Selectable : UIBehaviour
    {
        [field: SerializeField] public bool interactable { get; set; } = true;
        public virtual void OnSelect(BaseEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        [field: SerializeField] public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        /// <summary>
        /// eventData is ignored, so any click runs onClick when the button is active and
        /// interactable; Unity's Button reacts only to the left pointer button.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData) { if (isActiveAndEnabled && interactable) onClick.Invoke(); }
    }

    public class InputField : Selectable
    {
        [SerializeField] string m_Text = "";
        /// <summary>
        /// Setting text here raises no onValueChanged and applies no character limit, unlike
        /// Unity's InputField.
        /// </summary>
        public string text { get => m_Text; set => m_Text = value ?? ""; }
    }

    public class Scrollbar : Selectable
    {
        /// <summary>
        /// Setting value here raises no onValueChanged, which Unity's Scrollbar raises when the
        /// value changes.
        /// </summary>
        [field: SerializeField] public float value { get; set; }
    }

    public class ScrollRect : UIBehaviour
    {
        [field: SerializeField] public RectTransform content { get; set; }
        [field: SerializeField] public bool vertical { get; set; } = true;
        [field: SerializeField] public Scrollbar verticalScrollbar { get; set; }
    }

    public abstract class LayoutGroup : UIBehaviour { }
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup { }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

    public class GridLayoutGroup : LayoutGroup
    {
        [field: SerializeField] public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
        [field: SerializeField] public Vector2 spacing { get; set; }
        /// <summary>
        /// Any value is kept here, while Unity's GridLayoutGroup raises values below 1 to 1.
        /// </summary>
        [field: SerializeField] public int constraintCount { get; set; } = 2;
    }

    public class LayoutElement : UIBehaviour
    {
        [field: SerializeField] public virtual bool ignoreLayout { get; set; }
    }
}
