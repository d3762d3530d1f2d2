// A stand-in for Unity, not Unity: the UI, scene and TextMeshPro members the scripts call.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        [SerializeField] float current;
        public float maxValue = 1;
        /// <summary>
        /// Always floors at 0; Unity's Slider floors at its minValue.
        /// </summary>
        public float value { get => current; set => current = Mathf.Clamp(value, 0, maxValue); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.next = sceneBuildIndex;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
