// Stand-in for Unity's UI package (UnityEngine.UI): only the members that the scripts in src/ call.
namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;

        public override string ToString()
        {
            return "Button interactable=" + interactable;
        }
    }

    public class Text : Behaviour
    {
        public string text { get; set; } = "";

        public override string ToString()
        {
            return "Text \"" + text + "\"";
        }
    }
}
