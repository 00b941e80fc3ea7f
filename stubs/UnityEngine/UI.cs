// Stand-in for the Unity engine's UI components, without rendering.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
    }

    public class Button : Behaviour
    {
    }
}
