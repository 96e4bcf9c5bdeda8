// Stand-in for the Unity engine: UI components that keep what is set; nothing is drawn.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        public FontStyle fontStyle;
    }

    public class Image : Graphic { }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;

        public bool IsInteractable() => interactable;

        // The Image on the same object, which Unity sets as a new button's target graphic.
        public Image image => GetComponent<Image>();
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class Dropdown : Selectable
    {
        public int value;
    }
}
