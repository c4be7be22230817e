/*
 * Declares no members; any type can implement it as a plain marker.
 */
namespace GameEventSystem.Core.Save.Wrappers
{
    public interface IComplitedSeasonsData
    {
    }
}
