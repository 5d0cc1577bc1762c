// Stand-in for the Unity engine's UI, SceneManagement and EventSystems namespaces: only what the scripts call.
using System;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
        public Color color = Color.white;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the start of the next frame, as Unity does: the scene the host registered under that name.</summary>
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Placeholder: the scripts only name the namespace.</summary>
    public class EventSystem : MonoBehaviour { }
}
