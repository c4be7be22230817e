/*
 * Rocket contents: count the creatures, add a CreatureItem, or undo the last add and get that
 * creature back.
 */
using CoreScripts.PlayerData.SaveModels;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Wrappers
{
    public interface IRocketData
    {
        int GetAmountCreaturesInTheRocket();
        void AddCreatureToTheRocket(CreatureItem item);
        CreatureItem CancelLastAddingAndGetCreature();
    }
}
