using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sits in the Loading scene and, after a short pause on the loading screen, loads SceneName.
/// </summary>
public class LoadingManager : MonoBehaviour
{
    /// <summary>
    /// Static, so the caller sets it before loading the Loading scene.
    /// </summary>
    public static string SceneName;

    void Start()
    {
        Invoke("LoadScene", 1f);
    }

    void LoadScene()
    {
        SceneManager.LoadScene(SceneName);
    }
}
