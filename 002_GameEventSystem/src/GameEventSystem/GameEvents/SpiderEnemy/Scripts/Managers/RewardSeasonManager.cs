/*
 * Rewards the player for a finished SpiderEnemy season according to leaderboard rank. Reward looks
 * up the unrewarded season. If the player passes the fair-play check, is authenticated and time is
 * synced, it submits the event score and requests the player's score, and CheckLeaderboard runs
 * when that score loads. The callback field also works as a busy flag: Reward is ignored while it
 * is set, and it is cleared when the flow stops early or finishes. CheckLeaderboard stores the
 * rank, unlocks a skin, pays diamonds and coins by rank, saves, calls the callback and opens the
 * end-season popup.
 */
using System;
using CoreScripts.PlayerData;
using GameEventSystem.Core;
using GameEventSystem.Core.Controllers;
using GameEventSystem.Core.Data;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup.EndSeason;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Wrappers;
using Leaderboards;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Managers
{
    public class RewardSeasonManager : IRewardSeasonManager
    {
        private readonly SpiderEnemyDataWrapper spiderEnemyData;
        private ILeaderboardData leaderboardData;
        private SeasonData unrewardedSeason;
        private Action callback;

        public RewardSeasonManager(SpiderEnemyDataWrapper spiderEnemyData)
        {
            this.spiderEnemyData = spiderEnemyData;
        }

        #region Public methods

        public void Reward(Action callback)
        {
            if (this.callback != null)
            {
                return;
            }
            
            // A null callback leaves the flag unset, so it does not block later calls.
            this.callback = callback;
            
            unrewardedSeason = spiderEnemyData.GetUnrewardedSeason();
            if (unrewardedSeason == null)
            {
                this.callback = null;
                return;
            }

            var seasonInfo = GameEventSystem.GetSeasonManager(TypeGameEvent.SpiderEnemy).GetSeason(unrewardedSeason.IdSeason);
            var leaderboardsManager = new LeaderboardsManager();
            if (Tools.Helper.FairPlayerChecker.IsPlayerFair() && leaderboardsManager.IsPlayerAuthenticated && SynchronizedTime.IsTimeSynced)
            {
                leaderboardsManager.OnLoadedPlayerScoreEvent += CheckLeaderboard;
                // The leaderboard data uses the season id plus one, so season 0 maps to 1.
                leaderboardData = new LeaderboardData(seasonInfo.Id + 1)
                {
                    PlayerId = UnityEngine.Social.localUser.id,
                };
                // The score is submitted first, and then the player's score is requested; the
                // result reaches CheckLeaderboard through OnLoadedPlayerScoreEvent.
                leaderboardsManager.UpdateLeaderboard(seasonInfo.LeaderboardKey, spiderEnemyData.GetScoreInfo());
                leaderboardsManager.LoadPlayerScore(seasonInfo.LeaderboardKey, leaderboardData);
            }
            else
            {
                this.callback = null;
            }
        }

        #endregion

        #region Private methods

        private void CheckLeaderboard()
        {
            var playerScore = leaderboardData.GetCurrentPlayerScores();
            UnityEngine.Debug.Log($"REWARD: leaderboardData.GetCurrentPlayerScores={playerScore}");
            // A row for another player or a rank below 1 ends the flow with no reward.
            if (!playerScore.IsCurrentPlayer || playerScore.Rank < 1)
            {
                callback = null;
                return;
            }
            // Leaderboard ranks start at 1 and are stored from 0: leaderboard rank 1 becomes Rank
            // 0, and the popup is given 1 again.
            unrewardedSeason.Rank = playerScore.Rank - 1;

            IEventResults eventResults = new EventResult();
            eventResults.PlayerRank = unrewardedSeason.Rank + 1;

            int idSkin = 0;
            // Chaos, Templars and Hybrids pick race value 1 for the skin creature; all other races
            // pick 0.
            switch (CoreScripts.PlayerData.PlayerData.DataPlanets.GetPlanet(0).PlanetProgressData.ActualRace)
            {
                case TypeRace.Chaos:
                case TypeRace.Templars:
                case TypeRace.Hybrids:
                    idSkin = 1;
                    break;
                case TypeRace.Demons:
                case TypeRace.Knights:
                case TypeRace.Technos:
                case TypeRace.Order:
                default:
                    idSkin = 0;
                    break;
            }
            
            // -1 marks that no skin was unlocked. Creature 12 of the picked race gets skin 1 if it
            // lacks it. Otherwise the other value, 1 - idSkin, is tried: 0 when idSkin is 1.
            eventResults.SkinType = -1;
            var creature = PlayerData.DataProgress.CreatureCollection.GetCollectionItem(12, (TypeRace) idSkin);
            UnityEngine.Debug.Log($"REWARD: creature1={creature}");
            if (!creature.IsSkinUnlocked(1))
            {
                creature.UnlockSkin(1);
                eventResults.SkinType = idSkin;
            }
            else
            {
                creature = PlayerData.DataProgress.CreatureCollection.GetCollectionItem(12, (TypeRace) (1 - idSkin));
                UnityEngine.Debug.Log($"REWARD: creature2={creature}");
                if (creature != null && !creature.IsSkinUnlocked(1))
                {
                    creature.UnlockSkin(1);
                    eventResults.SkinType = 1 - idSkin;
                }
            }

            // Rank 0 (first place) pays 150 diamonds and 6 hours of coin income. Ranks 10 to 99
            // (places 11 to 100) pay 5 diamonds and 2 hours, and ranks above 499 pay only 1 hour
            // of coins.
            if (unrewardedSeason.Rank == 0)
            {
                GiveDiamonds(150, eventResults);
                GiveCoins(6, eventResults);
            }
            else if (unrewardedSeason.Rank == 1)
            {
                GiveDiamonds(100, eventResults);
                GiveCoins(5, eventResults);
            }
            else if (unrewardedSeason.Rank == 2)
            {
                GiveDiamonds(50, eventResults);
                GiveCoins(4, eventResults);
            }
            else if (unrewardedSeason.Rank == 3)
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
            
            // Saving happens before the callback and the popup run.
            PlayerData.Save();

            // The callback runs before it is cleared, so a Reward call made from inside it is
            // still ignored.
            callback?.Invoke();
            callback = null;
            
            GuiController.Instance.OpenSpiderEnemyEndSeasonPopup(eventResults);
        }

        private void GiveDiamonds(double amount, IEventResults eventResults)
        {
            // The results show the amount truncated to int, while the full double is added.
            eventResults.DiamondsReward = (int) amount;
            PlayerData.DataResources.AddMoney(amount, TypeMoney.Diamond);
        }
        
        private void GiveCoins(double hours, IEventResults eventResults)
        {
            // Pays hours of current income: 10 coins per second for 2 hours gives 10 × 2 × 3600 =
            // 72000 coins.
            var amount = PlayerData.DataResources.CoinsPerSecond * hours * 3600;
            eventResults.CoinsReward = amount;
            PlayerData.DataResources.AddMoney(amount, TypeMoney.Coin);
        }
        #endregion
    }
}
