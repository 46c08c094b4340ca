// Stand-in for Unity's engine (UnityEngine.UI): Unity is a host that is not rebuilt. Drawing is the
// renderer's; Host.PrintScreen shows what these hold.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class ScrollRect : Component
    {
        public RectTransform content;
    }
}
