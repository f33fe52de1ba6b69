// Stand-in for Unity's UI package (UnityEngine.UI): the members the game's scripts call.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour { }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}
