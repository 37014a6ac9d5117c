// Stands in for Unity's UnityEngine.UI: the values of the menu's sliders, fields and labels.
namespace UnityEngine.UI
{
    public class InputField : Component
    {
        public string text { get; set; } = string.Empty;
    }

    public class Slider : Component
    {
        public float value { get; set; }
    }

    public class Text : Component
    {
        public string text { get; set; } = string.Empty;
    }
}
