/*
 * Button handler that opens the game scene additively and unloads the starting screen.
 */
using UnityEngine;

public class StartButton : MonoBehaviour
{
    public void OpenScene()
    {
        ScenesManager.OpenScene("In_Game");
        ScenesManager.CloseScene("Starting_Screen");
    }
}
