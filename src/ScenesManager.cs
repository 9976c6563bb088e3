/*
 * Loads and unloads scenes by name asynchronously, always additively, and opens the starting
 * screen on Awake.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class ScenesManager : MonoBehaviour
{
    public static ScenesManager Instance;

    void Awake()
    {
        Instance = this;
        OpenScene("Starting_Screen");
    }

    public static void OpenScene(string sceneName)
    {
        // Additive mode keeps this manager's scene loaded beside each newly opened scene.
        SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
    }
    public static void CloseScene(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
}
