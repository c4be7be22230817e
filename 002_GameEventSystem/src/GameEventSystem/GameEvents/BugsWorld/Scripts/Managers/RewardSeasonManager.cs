/*
 * Grants the end-of-season leaderboard reward for BugsWorld. Reward takes the unrewarded season
 * the data reports and, if the player passes the fair-play, authentication and time-sync checks,
 * submits the score and loads the player's rank. CheckLeaderboard then maps the rank to diamonds
 * and hours of coin income, saves, invokes the caller's callback and opens the result popup. The
 * callback runs only when a reward is given; on every other path it is dropped without being
 * called.
 */
using CoreScripts.PlayerData;
using GameEventSystem.Core;
using GameEventSystem.Core.Controllers;
using GameEventSystem.Core.Data;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.EndSeason;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
using Leaderboards;
using System;
using Tools.Helper;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Managers
{
    public class RewardSeasonManager : IRewardSeasonManager
    {
        private BugsWorldDataWrapper bugsWorldData;
        private ILeaderboardData leaderboardData;
        private SeasonData unrewardedSeason;

        /// <summary>
        /// Non-null while a reward is in progress; Reward uses it to ignore new calls until the
        /// leaderboard answer arrives or the attempt is abandoned.
        /// </summary>
        private Action callback;

        public RewardSeasonManager(BugsWorldDataWrapper bugsWorldData)
        {
            this.bugsWorldData = bugsWorldData;
        }

        public void Reward(Action callback)
        {
            if (this.callback != null)
                return;

            this.callback = callback;

            unrewardedSeason = bugsWorldData.GetUnrewardedSeason();

            if (unrewardedSeason == null) //Награда не нужна
            {
                this.callback = null;
                return;
            }

            //Награда нужна
            var season = GameEventSystem.GetSeasonManager(TypeGameEvent.BugsWorld)
                .GetSeason(unrewardedSeason.IdSeason);
            LeaderboardsManager leaderboardsManager = new LeaderboardsManager();
            // If any check fails, the attempt ends here without calling the callback and without
            // changing the season data.
            if (FairPlayerChecker.IsPlayerFair() && leaderboardsManager.IsPlayerAuthenticated && SynchronizedTime.IsTimeSynced)
            {
                // The handler is attached before the load is requested; it reads leaderboardData,
                // which is assigned just below.
                leaderboardsManager.OnLoadedPlayerScoreEvent += CheckLeaderboard;

                leaderboardData = new LeaderboardData(season.Id + 1)
                {
                    PlayerId = UnityEngine.Social.localUser.id
                };

                leaderboardsManager.UpdateLeaderboard(season.LeaderboardKey, bugsWorldData.GetScoreInfo());
                leaderboardsManager.LoadPlayerScore(season.LeaderboardKey, leaderboardData);
            }
            else
            {
                this.callback = null;
            }
        }

        private void CheckLeaderboard()
        {
            var playerData = leaderboardData.GetCurrentPlayerScores();

            // A rank below 1, or a row that is not the current player's, gives no reward and ends
            // the attempt.
            if (!playerData.IsCurrentPlayer || playerData.Rank < 1)
            {
                callback = null;
                return;
            }
            // Rank is stored zero-based: leaderboard rank 1 becomes 0, and the popup gets the
            // one-based rank back.
            unrewardedSeason.Rank = playerData.Rank - 1;

            IEventResults eventResults = new EndEventResults();
            eventResults.PlayerRank = unrewardedSeason.Rank + 1;

            // Zero-based ranks 0 to 6 each have their own reward, 7 to 9 share 10 diamonds, 10 to
            // 99 give 5, 100 to 499 give 3, and anything higher gives coins only, one hour's
            // worth.
            if(unrewardedSeason.Rank == 0)
            {
                GiveDiamonds(150, eventResults);
                GiveCoins(6, eventResults);
            }
            else if(unrewardedSeason.Rank == 1)
            {
                GiveDiamonds(100, eventResults);
                GiveCoins(5, eventResults);
            }
            else if(unrewardedSeason.Rank == 2)
            {
                GiveDiamonds(50, eventResults);
                GiveCoins(4, eventResults);
            }
            else if(unrewardedSeason.Rank == 3)
            {
                GiveDiamonds(40, eventResults);
                GiveCoins(3, eventResults);
            }
            else if (unrewardedSeason.Rank == 4)
            {
                GiveDiamonds(30, eventResults);
                GiveCoins(3, eventResults);
            }
            else if (unrewardedSeason.Rank == 5)
            {
                GiveDiamonds(20, eventResults);
                GiveCoins(3, eventResults);
            }
            else if (unrewardedSeason.Rank == 6)
            {
                GiveDiamonds(15, eventResults);
                GiveCoins(3, eventResults);
            }
            else if (unrewardedSeason.Rank == 7 || unrewardedSeason.Rank == 8 || unrewardedSeason.Rank == 9)
            {
                GiveDiamonds(10, eventResults);
                GiveCoins(3, eventResults);
            }
            else if (unrewardedSeason.Rank >= 10 && unrewardedSeason.Rank <= 99)
            {
                GiveDiamonds(5, eventResults);
                GiveCoins(2, eventResults);
            }
            else if (unrewardedSeason.Rank >= 100 && unrewardedSeason.Rank <= 499)
            {
                GiveDiamonds(3, eventResults);
                GiveCoins(2, eventResults);
            }
            else
            {
                GiveCoins(1, eventResults);
            }

            PlayerData.Save(true);
            callback?.Invoke();
            // Clearing the callback after invoking it lets a later Reward call start a new
            // attempt.
            callback = null;
            GuiController.Instance.OpenBugsWorldEndSeasonPopup(eventResults);
        }

        private void GiveDiamonds(double amount, IEventResults eventResults)
        {
            // The popup shows the diamonds as an int, while the resource receives the double
            // amount.
            eventResults.DiamondsReward = (int)amount;
            PlayerData.DataResources.AddMoney(amount, TypeMoney.Diamond, true);
        }

        private void GiveCoins(double hours, IEventResults eventResults)
        {
            // Hours become coins at the current income rate: 5 coins per second for 2 hours gives
            // 5*2*3600 = 36000 coins.
            var amount = PlayerData.DataResources.CoinsPerSecond * hours * 3600;
            eventResults.CoinsReward = amount;
            PlayerData.DataResources.AddMoney(amount, TypeMoney.Coin, true);
        }
    }
}
