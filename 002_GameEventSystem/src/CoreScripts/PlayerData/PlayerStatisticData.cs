// SKELETON: to be written

namespace CoreScripts.PlayerData
{
    public class PlayerStatisticData
    {
        public int Session;
        public int SpaceMapOpenedTimes;
        public bool ShownIntroComics;
        public bool ShownSecondComics;
        public int ValueOfAmountSharing;
    }
}
