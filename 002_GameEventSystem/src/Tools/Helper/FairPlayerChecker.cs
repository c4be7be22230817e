using CoreScripts.PlayerData;

namespace Tools.Helper
{
    /// <summary>Leaderboards and season rewards are for fair players: not on a rooted device.</summary>
    public static class FairPlayerChecker
    {
        public static bool IsPlayerFair()
        {
            return !PlayerData.Root;
        }
    }
}
