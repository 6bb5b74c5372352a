// Stand-in for Unity's UI package (UnityEngine.UI): an Image keeps its fill and colour, a Button its click
// listeners, and the last selected Button is remembered as the event system would.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Color color = new Color(1, 1, 1);
    }

    public class Button : Behaviour
    {
        public static Button selected { get; private set; }
        public UnityEvent onClick = new UnityEvent();

        public void Select()
        {
            selected = this;
        }
    }
}
