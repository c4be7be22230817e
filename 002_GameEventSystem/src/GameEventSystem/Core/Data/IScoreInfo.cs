/*
 * Gives a score as a double; BaseGameEventDataWrapper returns its current unrewarded score.
 */
namespace GameEventSystem.Core.Data
{
    public interface IScoreInfo
    {
        double GetScoreInfo();
    }
}
