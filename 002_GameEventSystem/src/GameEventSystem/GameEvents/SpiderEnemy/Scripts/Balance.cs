/*
 * Supplies fixed tuning values for the spider enemy event: mission length and skip time in
 * seconds, rocket capacity, missions needed per new skin, and an enemy health curve that falls
 * linearly in three time bands.
 */
namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts
{
    public static class Balance
    {
        public static void Init()
        {

        }

        public static double GetMissionTime()
        {
            return 2 * 60 * 60;
        }

        public static double GetMissionSkipTime()
        {
            return 30 * 60;
        }

        public static int GetMaxAmountCreaturesInRocket()
        {
            return 10;
        }

        public static double GetEnemyHealthPoints(double eventTime)
        {
            double[] startHealth = { 8000000, 4500800, 3660800 };
            double[] loseHealth = { 145.8d * 1000, 70.0d * 1000, 310.0d * 1000 };

            // Seconds become hours here; for example, 30 hours gives 4500800 - 6 * 70000 =
            // 4080800, and 48 hours or more returns the starting value of the first band.
            eventTime /= 60 * 60;
            return eventTime < 24 ? startHealth[0] - eventTime * loseHealth[0] :
                eventTime < 36 ? startHealth[1] - (eventTime - 24) * loseHealth[1] :
                eventTime < 48 ? startHealth[2] - (eventTime - 36) * loseHealth[2] : startHealth[0];
        }

        public static int GetMissionsCountForNewSkin()
        {
            return 5;
        }
    }
}
