/*
 * The six states a planet can show; GameEventPlanet maps each one to a state object.
 */
namespace GameEventSystem.Core.Game
{
    public enum TypeGameEventPlanetState
    {
        WillBeStartedIn,
        WillBeStartedSoon,
        InProgress,
        Finished,
        Complite,
        NoData,
    }
}
