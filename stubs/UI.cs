// Stand-in for Unity's UI widgets (UnityEngine.UI): they draw nothing and keep their values.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        public float value;
    }
}
