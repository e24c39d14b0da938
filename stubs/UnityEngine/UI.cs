// A plain stand-in for the Unity engine's UI and for TextMeshPro, written from the scripts' calls,
// not from their own source: each element keeps what it would draw, for the screen listing.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;

        internal override string Shown => "fill " + Engine.F(fillAmount);
    }

    public class Text : Behaviour
    {
        public Color color;

        internal override string Shown => "color " + color;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text;

        internal override string Shown => "text " + text;
    }
}

// Only so that the scripts' using lines compile: nothing in them is called.
namespace UnityEngine.Audio
{
    public class AudioMixer { }
}

namespace UnityEngine.UIElements
{
    public class VisualElement { }
}
