/*
 * An empty interface with no members, usable only as a type marker.
 */
namespace GameEventSystem.Core.Save.Wrappers
{
    public interface ICollectionPlanetEvent
    {
    }
}
