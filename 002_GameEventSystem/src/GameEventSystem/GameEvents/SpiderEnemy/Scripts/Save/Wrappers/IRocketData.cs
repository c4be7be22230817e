// SKELETON: to be written
using CoreScripts.PlayerData.SaveModels;
using GameEventSystem;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Wrappers
{
    public interface IRocketData
    {
        int GetAmountCreaturesInTheRocket();
        void AddCreatureToTheRocket(CreatureItem item);
        CreatureItem CancelLastAddingAndGetCreature();
    }
}
