/*
 * Three mission states for the SpiderEnemy event; None is first and is the default value.
 */
namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Enums
{
    public enum TypeMissionState
    {
        None,
        InProgress,
        IsDone,
    }
}
