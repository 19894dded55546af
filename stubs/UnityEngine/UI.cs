// A plain stand-in for the Unity engine's UI text. Not Unity's code.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
