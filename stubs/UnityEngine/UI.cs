// Stand-in for Unity's uGUI (UnityEngine.UI: Graphic, Image, Text, Selectable, Button, Toggle) and the Canvas, Camera and SpriteRenderer components.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public Rect rect = new Rect(0, 0, 1, 1);
    }

    public sealed class SpriteRenderer : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        /// <summary>
        /// Does nothing here; Unity's sets the RectTransform size to the sprite's pixel size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Text : Graphic
    {
        string value = "";
        public virtual string text { get => value; set => this.value = value ?? ""; }
        public bool supportRichText = true;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        public Image image => GetComponent<Image>();
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public void OnPointerClick(PointerEventData eventData) { if (interactable) onClick.Invoke(); }
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public void OnPointerClick(PointerEventData eventData) { if (interactable) isOn = !isOn; }
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool on;
        public bool isOn { get => on; set { if (on == value) return; on = value; onValueChanged.Invoke(value); } }
    }
}
