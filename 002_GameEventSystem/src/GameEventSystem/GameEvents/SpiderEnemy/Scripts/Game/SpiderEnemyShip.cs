/*
 * Keeps the SpiderEnemy event planet hidden until the enemy may appear. That happens when the
 * event already has saved data, when planet 0's IsCreatureOpened(13, 2) holds, or when region 2
 * has at least two creatures. Until then it listens for new creatures on planet 0 and refreshes,
 * and it drops that listener once the condition is met.
 */
using CoreScripts.PlayerData;
using GameEventSystem.Core;
using GameEventSystem.Core.Game;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Wrappers;
using UnityEngine;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Game
{
    public class SpiderEnemyShip : GameEventPlanet
    {
        public override void Init()
        {
            base.Init();
            if (!EnemyCanBeVisible())
            {
                PlayerData.DataPlanets.GetPlanet(0).PlanetResourceData.OnNewCreature += RefreshVisible;
            }
        }

        protected override void SetState(GameObject state)
        {
            base.SetState(state);
        }

        protected override void RefreshState(bool newValueVisiblePlanet)
        {
            // Bitwise & on bools evaluates both sides; the base gets true only when both are true.
            base.RefreshState(newValueVisiblePlanet & EnemyCanBeVisible());
            
        }

        private bool EnemyCanBeVisible()
        {
            var hasEnemyInBestiary = PlayerData.DataPlanets.GetPlanet(0).PlanetProgressData.IsCreatureOpened(13, 2);
            var creaturesCount = PlayerData.DataPlanets.GetPlanet(0).PlanetResourceData.GetNumberOfCreaturesByRegion(2);
            return GameEventSystem.GetGameEventDataAs<SpiderEnemyDataWrapper>(TypeGameEvent.SpiderEnemy).HasAnyData() ||
                   hasEnemyInBestiary ||
                   creaturesCount >= 2;
        }

        private void RefreshVisible()
        {
            if (EnemyCanBeVisible())
            {
                PlayerData.DataPlanets.GetPlanet(0).PlanetResourceData.OnNewCreature -= RefreshVisible;
            }
            Refresh();
        }

        private void OnDestroy()
        {
            // Removing a handler that was never added does nothing, so this works whether or not
            // Init subscribed.
            PlayerData.DataPlanets.GetPlanet(0).PlanetResourceData.OnNewCreature -= RefreshVisible;
        }
    }
}
