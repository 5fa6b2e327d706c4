// Stand-in for Unity's UI package (UnityEngine.UI): the two widgets whose values the scripts set.
namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
