// Stand-in for Unity's UI and event system: Image, RawImage, Text, Slider, ScrollRect,
// Selectable/Button, and the current selection that Select() moves, calling OnDeselect on the
// old object's and OnSelect on the new object's handlers.
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
        public Color color = Color.white;
    }
    public class RawImage : Behaviour
    {
        public Texture texture;
        public Color color = Color.white;
    }
    public class Text : Behaviour
    {
        public string text = "";
    }
    public class ScrollRect : Behaviour
    {
        public float horizontalNormalizedPosition;
    }
    public class Selectable : Behaviour
    {
        public bool interactable = true;
        // As in Unity, interactable is not checked here.
        public void Select() => EventSystem.current.SetSelectedGameObject(gameObject);
    }
    public class Button : Selectable { }
    public class Slider : Selectable
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
    public interface ISelectHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler { void OnDeselect(BaseEventData eventData); }

    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        GameObject selected;
        public GameObject currentSelectedGameObject => selected == null ? null : selected;

        internal void SetSelectedGameObject(GameObject go)
        {
            if (go == currentSelectedGameObject) return;
            GameObject old = currentSelectedGameObject;
            selected = go;
            if (old != null)
                foreach (var h in Handlers<IDeselectHandler>(old)) h.OnDeselect(new BaseEventData());
            if (go != null)
                foreach (var h in Handlers<ISelectHandler>(go)) h.OnSelect(new BaseEventData());
        }
        // Events reach only enabled behaviours on active objects.
        static T[] Handlers<T>(GameObject go) =>
            go.components.OfType<T>().Where(h => h is Behaviour b && b.isActiveAndEnabled).ToArray();
        internal void Reset() => selected = null;
    }
}
