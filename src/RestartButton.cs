/*
 * Button handler that loads the game scene additively and unloads the death scene.
 */
using UnityEngine;

public class RestartButton : MonoBehaviour
{
    public void OpenScene()
    {
        ScenesManager.OpenScene("In_Game");
        ScenesManager.CloseScene("Death_Scene");
    }
}
