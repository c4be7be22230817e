/*
 * Static tuning formulas for the bugs event. Init loads the egg-price polynomial coefficients from
 * RemoteSettings, using the given defaults when no remote value is set. It also fixes the
 * per-restart bonus rates. The getters then turn a bug level, purchase count or restart count into
 * amber per click, amber per second, egg price or a restart multiplier. Init must run before
 * GetPriceForEgg or the restart getters, because until then every coefficient and rate is zero.
 */
using UnityEngine;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts
{
    public static class Balance
    {
        /// <summary>
        /// Coefficients ordered from the fourth-power term down to the constant term.
        /// </summary>
        private static double[] polynom = new double[5];
        private static double bonusAtomsForRestart;
        private static double bonusAmbersForRestart;
        /// <summary>
        /// Two hours, in seconds.
        /// </summary>
        public const double MaxWorkingTimeAmberBox = 2 * 60 * 60;

        public static void Init()
        {
            polynom[0] = RemoteSettings.GetFloat("koef1_wor_event", 0.00941613f);
            polynom[1] = RemoteSettings.GetFloat("koef2_wor_event", -1.32f);
            polynom[2] = RemoteSettings.GetFloat("koef3_wor_event", 86.5f);
            polynom[3] = RemoteSettings.GetFloat("koef4_wor_event", -1079);
            polynom[4] = RemoteSettings.GetFloat("koef5Constant_wor_event", 6605f);
            bonusAtomsForRestart = 0.1f;
            bonusAmbersForRestart = 0.1;
        }

        public static double GetAmbersForClick(int idBug)
        {
            // Steps up by one every four levels: idBug 0 gives 0 + 1 = 1, idBug 3 gives 1 + 1 = 2,
            // idBug 7 gives 2 + 1 = 3.
            return Mathf.FloorToInt((idBug + 1) / 4.0f) + 1;
        }

        public static double GetAmbersPerSecond(int idBug)
        {
            // Doubles with each level: idBug 0 gives 2 - 1 = 1, and idBug 2 gives 8 - 1 = 7.
            return System.Math.Ceiling(System.Math.Pow(2.0f, idBug + 1)) - 1;
        }

        public static double GetPriceForEgg(int numberOfBought)
        {
            // The shift starts the curve at x = 9 for the first egg. With the default
            // coefficients, x = 9 gives about 61.8 - 962.3 + 7006.5 - 9711 + 6605, which is
            // roughly 3000 before the ceiling.
            int shiftedBoughtCount = numberOfBought + 8;
            return System.Math.Ceiling(
               polynom[0] * System.Math.Pow(shiftedBoughtCount, 4) +
               polynom[1] * System.Math.Pow(shiftedBoughtCount, 3) +
               polynom[2] * System.Math.Pow(shiftedBoughtCount, 2) +
               polynom[3] * shiftedBoughtCount +
               polynom[4]);
        }

        public static double GetBonusAtomsForRestart(int amountRestarts)
        {
            // Linear multiplier: 3 restarts give 1 + 3 × 0.1 = 1.3, slightly above that because
            // 0.1f widened to double is not exactly 0.1.
            return 1 + amountRestarts * bonusAtomsForRestart;
        }

        public static double GetBonusAmbersForRestart(int amountRestarts)
        {
            return 1 + amountRestarts * bonusAmbersForRestart;
        }

        /// <summary>
        /// Returns the raw per-restart rate, not the multiplier from GetBonusAmbersForRestart.
        /// </summary>
        public static double GetBonusPercentsAmbersForRestart => bonusAmbersForRestart;
    }
}
