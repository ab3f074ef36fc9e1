// Stand-in for Unity's UI components (UnityEngine.UI): Text, Image, Button, ScrollRect and CanvasScaler hold their values; nothing is drawn.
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
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public struct ColorBlock
    {
        public Color pressedColor;
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        private Image targetImage;

        public bool interactable = true;
        public ColorBlock colors;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        // The Image on the same GameObject unless one was set.
        public Image image
        {
            get
            {
                if (targetImage == null)
                {
                    targetImage = GetComponent<Image>();
                }
                return targetImage;
            }
            set { targetImage = value; }
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        public float horizontalNormalizedPosition;
    }

    public class CanvasScaler : MonoBehaviour
    {
    }
}
