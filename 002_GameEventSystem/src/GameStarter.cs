using CoreScripts.PlayerData;
using UnityEngine;

/// <summary>
/// The game's start: loads the player data and sets the clock, the GUI and the event system going.
/// </summary>
public class GameStarter : MonoBehaviour
{
    private void Awake()
    {
        PlayerData.Load();
        gameObject.AddComponent<TimeController>();
        new GameObject("GUI").AddComponent<GuiController>();
        GameEventSystem.GameEventSystem.Init();
    }

    private void LateUpdate()
    {
        PlayerData.WriteIfRequested();
    }
}
