/*
 * Grants end-of-season leaderboard rewards for one finished season of this event. Reward fetches
 * the season still awaiting a reward. It goes on only when the player passes the fair-play check,
 * is authenticated and has synced time; then it pushes the current score to the season's
 * leaderboard and requests the player's own entry. The asynchronous load raises
 * OnLoadedPlayerScoreEvent, which runs CheckLeaderboard to map the rank to diamonds and hours of
 * coin income, save the player, invoke the stored callback and open the end-season popup. The
 * callback field doubles as a busy flag for the whole sequence.
 */
using System;
using GameEventSystem.Core;
using GameEventSystem.Core.Controllers;
using GameEventSystem.Core.Data;
using EndEventResults = GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.EndSeason.EndEventResults;
using WorldOfRaptorsDataWrapper = GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers.BugsWorldDataWrapper;
using Leaderboards;
using Tools.Helper;
using UnityEngine;
using CoreScripts.PlayerData;

namespace GameEventSystem.GameEvents.WorldOfRaptors.Scripts.Managers
{
    public class RewardSeasonManager : IRewardSeasonManager
    {
        private WorldOfRaptorsDataWrapper worldOfRaptorsData;
        private ILeaderboardData leaderboardData;
        /// <summary>
        /// Season picked in Reward and read by CheckLeaderboard, which writes the zero-based rank
        /// into it.
        /// </summary>
        private SeasonData unrewardedSeason;
        /// <summary>
        /// Non-null while a reward run is in progress; every early exit sets it back to null so a
        /// later Reward call can start again.
        /// </summary>
        private Action callback;

        public RewardSeasonManager(WorldOfRaptorsDataWrapper worldOfRaptorsData)
        {
            this.worldOfRaptorsData = worldOfRaptorsData;
        }

        public void Reward(Action callback)
        {
            // A second Reward call while one is pending is ignored, including its callback.
            if(this.callback != null){
                return;
            }

            this.callback = callback;
            unrewardedSeason = worldOfRaptorsData.GetUnrewardedSeason();
            if(unrewardedSeason == null) {
                this.callback = null;
                return;
            }

            var season = GameEventSystem.GetSeasonManager(TypeGameEvent.WorldOfRaptors).GetSeason(unrewardedSeason.IdSeason);

            LeaderboardsManager leaderboardsManager = new LeaderboardsManager();
            if(FairPlayerChecker.IsPlayerFair() && leaderboardsManager.IsPlayerAuthenticated && SynchronizedTime.IsTimeSynced){
                leaderboardsManager.OnLoadedPlayerScoreEvent += CheckLeaderboard;
                // Filled by LoadPlayerScore and read in CheckLeaderboard through
                // GetCurrentPlayerScores; it carries the local platform user's id.
                leaderboardData = new LeaderboardData(season.Id + 1){
                        PlayerId = UnityEngine.Social.localUser.id
                };

                // The score is submitted before the player's entry is loaded.
                leaderboardsManager.UpdateLeaderboard(season.LeaderboardKey, worldOfRaptorsData.GetScoreInfo());
                leaderboardsManager.LoadPlayerScore(season.LeaderboardKey, leaderboardData);
            } else {
                this.callback = null;
            }
        }

        private void CheckLeaderboard(){
            LeaderboardItem playerScore = leaderboardData.GetCurrentPlayerScores();
            // Leaderboard ranks here are one-based; an entry not flagged as the current player, or
            // a rank below 1, ends the run without any reward.
            if (!playerScore.IsCurrentPlayer || playerScore.Rank < 1) {
                callback = null;
                return;
            }

            // Stored zero-based, so leaderboard rank 1 becomes 0, and the popup gets the one-based
            // rank back. The branches below therefore use zero-based values: 10..99 covers
            // leaderboard places 11 to 100, and the final else covers place 501 onward, which
            // grants coins only.
            unrewardedSeason.Rank = playerScore.Rank - 1;
            IEventResults eventResults = new EndEventResults();
            eventResults.PlayerRank = unrewardedSeason.Rank + 1;
            if (unrewardedSeason.Rank == 0) {
                GiveDiamonds(150, eventResults);
                GiveCoins(6, eventResults);
            } else if (unrewardedSeason.Rank == 1) {
                GiveDiamonds(100, eventResults);
                GiveCoins(5, eventResults);
            } else if (unrewardedSeason.Rank == 2) {
                GiveDiamonds(50, eventResults);
                GiveCoins(4, eventResults);
            } else if (unrewardedSeason.Rank == 3) {
                GiveDiamonds(40, eventResults);
                GiveCoins(3, eventResults);
            } else if (unrewardedSeason.Rank == 4) {
                GiveDiamonds(30, eventResults);
                GiveCoins(3, eventResults);
            } else if (unrewardedSeason.Rank == 5) {
                GiveDiamonds(20, eventResults);
                GiveCoins(3, eventResults);
            } else if (unrewardedSeason.Rank == 6) {
                GiveDiamonds(15, eventResults);
                GiveCoins(3, eventResults);
            } else if (unrewardedSeason.Rank == 7 || unrewardedSeason.Rank == 8 || unrewardedSeason.Rank == 9) {
                GiveDiamonds(10, eventResults);
                GiveCoins(3, eventResults);
            } else if (unrewardedSeason.Rank >= 10 && unrewardedSeason.Rank <= 99) {
                GiveDiamonds(5, eventResults);
                GiveCoins(2, eventResults);
            } else if (unrewardedSeason.Rank >= 100 && unrewardedSeason.Rank <= 499) {
                GiveDiamonds(3, eventResults);
                GiveCoins(2, eventResults);
            } else {
                GiveCoins(1, eventResults);
            }

            // Save runs after both grants; the callback is cleared only after it runs, so a Reward
            // call made from inside the callback is ignored.
            PlayerData.Save(true);
            callback?.Invoke();
            callback = null;
            GuiController.Instance.OpenWorldOfRaptorsEndSeasonPopup(eventResults);
        }

        /// <summary>
        /// The amount goes to AddMoney as a double and is truncated to int only for the popup
        /// value.
        /// </summary>
        private void GiveDiamonds(double amount, IEventResults eventResults){
            eventResults.DiamondsReward = (int)amount;
            PlayerData.DataResources.AddMoney(amount, TypeMoney.Diamond, true);
        }

        /// <summary>
        /// Converts hours of passive income into coins: with CoinsPerSecond 2 and 6 hours, 2*6*3600
        /// = 43200 coins are added and reported.
        /// </summary>
        private void GiveCoins(double hours, IEventResults eventResults){
            double coins = PlayerData.DataResources.CoinsPerSecond*hours*3600;
            eventResults.CoinsReward = coins;
            PlayerData.DataResources.AddMoney(coins, TypeMoney.Coin, true);
        }
    }
}
