// Stand-in for the Unity engine's UI (not the engine itself): an Image holds a sprite, a Text a
// string; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
