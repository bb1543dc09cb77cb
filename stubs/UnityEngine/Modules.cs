// Stand-in for the Unity engine: UI text and scene loading.
namespace UnityEngine.UI { public class Text : Component { public string text; } }

namespace UnityEngine.SceneManagement
{
    // The scenes by build index, from the start; a load takes effect at the end of the frame.
    public static class SceneManager
    {
        public static System.Action[] scenes;
        internal static int? pending;
        public static void LoadScene(int index) => pending = index;
    }
}
