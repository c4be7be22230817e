/*
 * The game's events. GameEventSystem registers only BugsWorld and SpiderEnemy, so WorldOfRaptors
 * has no manager or data.
 */
namespace GameEventSystem.Core
{
    public enum TypeGameEvent
    {
        WorldOfRaptors,
        BugsWorld,
        SpiderEnemy,
    }
}
