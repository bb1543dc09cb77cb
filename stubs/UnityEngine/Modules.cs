// Stand-in for the Unity engine: UI text and scene loading.
namespace UnityEngine.UI { public class Text : Component { public string text; } }

namespace UnityEngine.SceneManagement
{
    // Scenes by build index, set by the start; a load waits for the frame's end.
    public static class SceneManager
    {
        public static System.Action[] scenes;
        internal static int? pending;
        public static void LoadScene(int index) => pending = index;
    }
}
