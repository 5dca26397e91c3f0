// Stand-in of the Unity engine, not the engine: the UI components the game's scripts use. They
// hold text, colour, sprite and enabled state; a click is the host calling the wired handler.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : Behaviour { }
}
