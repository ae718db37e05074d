// Stand-in for the engine's UI and text components (UnityEngine.UI, TMPro): they hold what the
// game sets; the host's screen prints it.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize;
        public Color color;
    }

    public class Image : Behaviour
    {
        float fill = 1;

        // Held within 0..1.
        public float fillAmount
        {
            get { return fill; }
            set { fill = value < 0 ? 0 : value > 1 ? 1 : value; }
        }
    }

    public class Slider : Behaviour
    {
        public float value;
        public float minValue;
        public float maxValue = 1;
    }

    public class Button : Behaviour
    {
        public Image image;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
    }
}
