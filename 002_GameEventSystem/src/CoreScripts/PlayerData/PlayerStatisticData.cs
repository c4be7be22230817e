/*
 * Holds the player's saved counters and flags; Session rises by one on every PlayerData.Load.
 */
using System;
using CoreScripts.PlayerData.SaveModels.PlayerStatisticData;

namespace CoreScripts.PlayerData
{
    [Serializable]
    public class PlayerStatisticData
    {
        public int Session;
        public int SpaceMapOpenedTimes;
        public bool ShownIntroComics;
        public bool ShownSecondComics;
        public int ValueOfAmountSharing;
        public RewardAdsStatisticData RewardAdsStatisticData = new RewardAdsStatisticData();
    }
}
