// A plain stand-in for the Unity engine's scene loading. Not Unity's code.
namespace UnityEngine.SceneManagement
{
    public readonly record struct Scene(string name);

    public static class SceneManager
    {
        static Scene active;
        internal static string pending;

        /// <summary>As in Unity, the scene changes at the end of the frame (Engine.Frame).</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;

        public static Scene GetActiveScene() => active;

        internal static void Loaded(string sceneName)
        {
            active = new Scene(sceneName);
            pending = null;
        }
    }
}
