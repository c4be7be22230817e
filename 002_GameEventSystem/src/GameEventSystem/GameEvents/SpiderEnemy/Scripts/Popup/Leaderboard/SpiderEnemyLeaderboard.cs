/*
 * Shows the event leaderboard once its data has loaded. SetLeaderboardData must supply the source
 * before Start, which runs the WaitLoading coroutine. WaitLoading polls once a second, then swaps
 * the loading panel for the loaded one and calls SetData. SetData builds the top list through
 * PrepareData and fills the fixed rows, using an extra row for the current player when they fall
 * outside that list.
 */
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using Leaderboards;
using UnityEngine;
using UnityEngine.UI;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup.Leaderboard
{
    public class SpiderEnemyLeaderboard : FallAnimationPopup
    {
        /// <summary>
        /// Fixed pool of rows; its length caps how many players PrepareData keeps.
        /// </summary>
        [SerializeField] LeaderboardItemUI[] generalLeaderboardItems;
        /// <summary>
        /// Extra row shown in place of the last general row when the current player is not in the
        /// top list.
        /// </summary>
        [SerializeField] LeaderboardItemUI playerOutLeaderboardItem;

        [SerializeField] GameObject loadedPanel;
        [SerializeField] GameObject loadingPanel;

        [Header("Reward texts")]
        [SerializeField] Text rewardText1;
        [SerializeField] Text rewardText2;
        [SerializeField] Text rewardText3;
        [SerializeField] Text rewardText4;
        [SerializeField] Text rewardText5;
        [SerializeField] Text rewardText6;

        private ILeaderboardData leaderboardData;

        private List<LeaderboardItem> players;
        private LeaderboardItem currentPlayer;

        public void SetLeaderboardData(ILeaderboardData leaderboardData)
        {
            this.leaderboardData = leaderboardData;
        }

        protected override void Init()
        {
            base.Init();
            loadedPanel.SetActive(false);
            loadingPanel.SetActive(true);
        }

        void Start()
        {
            StartCoroutine("WaitLoading");
        }

        void SetData()
        {
            PrepareData();

            for (int i = 0; i < generalLeaderboardItems.Length; i++)
            {
                // Rows beyond the players on the board stay hidden.
                generalLeaderboardItems[i].gameObject.SetActive(i < players.Count);
                if (i < players.Count)
                {
                    generalLeaderboardItems[i].SetLeaderboardItem(i + 1, players[i]);
                }
            }

            // With 10 rows, for example, a current player ranked 15th leaves rows 1–9 showing
            // others, row 10 hidden, and the extra row showing the player's own rank.
            if (IsCurrentPlayerOut() && currentPlayer.IsCurrentPlayer)
            {
                generalLeaderboardItems[generalLeaderboardItems.Length - 1].gameObject.SetActive(false);
                playerOutLeaderboardItem.SetLeaderboardItem(-1, leaderboardData.GetCurrentPlayerScores());
                playerOutLeaderboardItem.gameObject.SetActive(true);
            }
            else
            {
                playerOutLeaderboardItem.gameObject.SetActive(false);
                // The last row is shown only if the list filled every row; PrepareData's Take
                // keeps the count at or below the row count.
                generalLeaderboardItems[generalLeaderboardItems.Length - 1].gameObject.SetActive(players.Count >= generalLeaderboardItems.Length);
            }
        }

        bool IsCurrentPlayerOut()
        {
            foreach (var player in players)
            {
                if (player.IsCurrentPlayer)
                {
                    return false;
                }
            }

            return true;
        }

        private void OnDestroy()
        {
            // Stops WaitLoading so polling does not outlive the popup.
            StopAllCoroutines();
        }

        private IEnumerator WaitLoading()
        {
            var sec = new WaitForSeconds(1f);
            while (!leaderboardData.GetLoadingStatus())
            {
                yield return sec;
            }

            Debug.Log("Leaderboard: Players loaded");
            loadedPanel.SetActive(true);
            loadingPanel.SetActive(false);
            SetData();
        }

        void PrepareData()
        {
            // Any entries with the current player's ProfileID are replaced by one fresh
            // current-player entry. Only the highest score per non-empty ProfileID is kept,
            // entries with an empty ID are left ungrouped, and the result is sorted by score
            // descending and cut to the row count. For example, A 10, A 7 and C 3, with current
            // player C at 5, give A 10, C 5.
            players = leaderboardData.GetPlayersScores();
            currentPlayer = leaderboardData.GetCurrentPlayerScores();
            players.RemoveAll(x => x.ProfileID == currentPlayer.ProfileID);
            players.Add(currentPlayer);
            var groupedPlayers = players.Where(x => x.ProfileID != "").GroupBy(x => x.ProfileID).Select(
                group => group.OrderByDescending(x => x.Score).FirstOrDefault()).ToList();
            var otherPlayers = players.Where(x => x.ProfileID == "");

            players = groupedPlayers;
            players.AddRange(otherPlayers);
            players = players.OrderByDescending(x => x.Score).Take(generalLeaderboardItems.Length).ToList();
        }

        void SetRewardTranslation()
        {
            // Labels the six reward tiers: 1, 2, 3, 4-10, 11-100 and 101 upward.
            rewardText1.text = "1 " + Dordevel.Localizator.Translate("SpiderEvent.Popup.Leaderboard.RewardRank");
            rewardText2.text = "2 " + Dordevel.Localizator.Translate("SpiderEvent.Popup.Leaderboard.RewardRank");
            rewardText3.text = "3 " + Dordevel.Localizator.Translate("SpiderEvent.Popup.Leaderboard.RewardRank");
			rewardText4.text = "4-10 " + Dordevel.Localizator.Translate("SpiderEvent.Popup.Leaderboard.RewardRank");
			rewardText5.text = "11-100 " + Dordevel.Localizator.Translate("SpiderEvent.Popup.Leaderboard.RewardRank");
			rewardText6.text = "101-... " + Dordevel.Localizator.Translate("SpiderEvent.Popup.Leaderboard.RewardRank");
        }
    }
}
