/*
 * Serializable save state for the SpaceAndDiamond experiment, plus two small holders of per-bubble
 * flags. Initialize hooks CheckConditionOfShownInStore to CatController.CatsMergedEvent until the
 * store condition on planet 0 is met. It builds both bubble lists when they are null and reads
 * SettingsVersion from RemoteSettings, staying on RemoteSettings.Updated while the value is -1.
 * Once CanShowInStore is true, CheckNotification reports a pending diamond or chest reward from
 * TimeController timers.
 */
using System;
using System.Collections.Generic;
using CoreScripts;
using UnityEngine;
using PlayerData = CoreScripts.PlayerData.PlayerData;

namespace ExperimentsSystemScripts.Save.SaveModels
{
    [Serializable]
    public class SpaceAndDiamondModel : IExperimentDataModel
    {
        /// <summary>
        /// -1 means no remote version has been read; any other value makes Initialize return before
        /// the remote lookup.
        /// </summary>
        public int SettingsVersion = -1;
        public bool IsSpaceBlock = true;
        public bool IsFirstChest = true;
        public bool ChestReady;
        public bool CanShowInStore;
        public List<CreatureFromBubbleData> CanGetCreatureFromBubble;
        public List<SkipBubbleTimerData> CanSkipBubbleTimer;
        /// <summary>
        /// Reads and writes IsSpaceBlock, which starts true.
        /// </summary>
        public bool SpaceBlock
        {
            get => IsSpaceBlock;
            set => IsSpaceBlock = value;
        }

        public void Initialize()
        {
            if (!CanShowInStore)
            {
                // Subscribes once while CanShowInStore is false, however often Initialize runs.
                CatController.CatsMergedEvent -= CheckConditionOfShownInStore;
                CatController.CatsMergedEvent += CheckConditionOfShownInStore;
            }

            // A null list is built with 5 entries of 3 false flags each; a loaded list is kept at
            // whatever length it has.
            if (CanSkipBubbleTimer == null)
            {
                CanSkipBubbleTimer = new List<SkipBubbleTimerData>();
                for (int i = 0; i < 5; i++)
                {
                    CanSkipBubbleTimer.Add(new SkipBubbleTimerData());
                }
            }
            if (CanGetCreatureFromBubble == null)
            {
                CanGetCreatureFromBubble = new List<CreatureFromBubbleData>();
                for (int i = 0; i < 5; i++)
                {
                    CanGetCreatureFromBubble.Add(new CreatureFromBubbleData());
                }
            }
            
            // Each RemoteSettings update that reruns Initialize also repeats the list checks and,
            // while CanShowInStore is false, the merge-event resubscription above.
            if (SettingsVersion != -1)
            {
                return;
            }
            
            RemoteSettings.Updated -= Initialize;
            RemoteSettings.Updated += Initialize;
            SettingsVersion = RemoteSettings.GetInt("SettingsVersion", SettingsVersion);
            
            if (SettingsVersion != -1)
            {
                RemoteSettings.Updated -= Initialize;
            }
        }
        /// <summary>
        /// The merged value is ignored; every merge rechecks planet index 0.
        /// </summary>
        private void CheckConditionOfShownInStore(int value)
        {
            var planetData = PlayerData.DataPlanets.GetPlanetByIndex(0);
            
            // Passes with at least 8 opened creatures and 2 or more of creature id 6, or with 9
            // opened regardless; e.g. 8 opened with one id-6 creature fails. Once it passes, the
            // handler unsubscribes and the flag stays true, so Initialize no longer resubscribes.
            if ((planetData.PlanetProgressData.GetNumberOpenedCreatures() >= 8 && 
                 planetData.PlanetResourceData.GetCountCreaturesById(6) >= 2) || 
                planetData.PlanetProgressData.GetNumberOpenedCreatures() >= 9)
            {
                CatController.CatsMergedEvent -= CheckConditionOfShownInStore;
                CanShowInStore = true;
            }
        }

        /// <summary>
        /// Returns true only while CanShowInStore is set: when no diamond timer exists, on the
        /// first chest, when the diamond timer is done, or when a chest is ready and its lock timer
        /// exists and is done.
        /// </summary>
        public bool CheckNotification()
        {
            var timerLockChest = TimeController.Instance.GetTimer(TypeTimer.FreeChestLockTimer);
            TimeController.Instance.GetTimer(TypeTimer.FreeChestSpawnTimer);
            var timerDiamond = TimeController.Instance.GetTimer(TypeTimer.FreeDiamondTimer);

            if (CanShowInStore)
            {
                if (timerDiamond == null)
                {
                    return true;
                }
                if (IsFirstChest)
                {
                    return true;
                }
                if (timerDiamond.IsDone)
                {
                    return true;
                }
                if (timerLockChest != null && ChestReady && timerLockChest.IsDone)
                {
                    return true;
                }
            }
            return false;
        }
    }
    /// <summary>
    /// Each instance holds three flags, and its constructor gives every new instance a fresh
    /// all-false array.
    /// </summary>
    [Serializable]
    public class CreatureFromBubbleData
    {
        public bool[] CanGetCreatureFromBubbleArray;

        public CreatureFromBubbleData()
        {
            CanGetCreatureFromBubbleArray = new bool[3];
        }
    }

    [Serializable]
    public class SkipBubbleTimerData
    {
        public bool[] CanSkipBubbleTimerArray;

        public SkipBubbleTimerData()
        {
            CanSkipBubbleTimerArray = new bool[3];
        }
    }

}
