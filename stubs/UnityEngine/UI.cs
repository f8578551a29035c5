// Stand-in for the Unity engine: the UI components and the scene loader this code calls.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color;
        public bool raycastTarget = true;
    }

    public class Slider : Behaviour
    {
        public float maxValue = 1.0f;
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Loads that build scene at the end of the frame, or at once between frames.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Load(sceneBuildIndex);
        }
    }
}
