using CoreScripts.PlayerData;
using UnityEngine;

/// <summary>
/// The game's start: loads the player data and sets the clock, the GUI and the event system going.
/// </summary>
public class GameStarter : MonoBehaviour
{
    private void Awake()
    {
        gameObject.AddComponent<TimeController>();
        PlayerData.Load();
        new GameObject("GUI").AddComponent<GuiController>();
        GameEventSystem.GameEventSystem.Init();
    }

    private void LateUpdate()
    {
        PlayerData.WriteIfRequested();
    }

    private void OnApplicationQuit()
    {
        PlayerData.Save(true);
    }
}
