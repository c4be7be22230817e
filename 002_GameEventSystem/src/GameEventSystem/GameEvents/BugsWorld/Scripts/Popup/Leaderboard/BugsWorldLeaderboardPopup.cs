/*
 * Shows the bugs event leaderboard once its data has loaded. SetLeaderboardData has to be called
 * before Start, because Start's coroutine polls GetLoadingStatus once a second. When loading
 * finishes, the coroutine swaps the loading panel for the loaded one and fills the rows.
 * PrepareData merges the current player's event score into the list, keeps one entry per profile,
 * sorts by score and keeps as many entries as there are rows. If the current player is outside
 * that top, they appear in a separate row in place of the last one.
 */
using GameEventSystem.Core;
using GameEventSystem.Core.Data;
using Leaderboards;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.Leaderboard
{
    public class BugsWorldLeaderboardPopup : FallAnimationPopup
    {
        [SerializeField]
        private LeaderboardItemUI[] generalLeaderboardItems;
        [SerializeField]
        private LeaderboardItemUI playerOutLeaderboardItem;
        [SerializeField]
        private GameObject loadedPanel;
        [SerializeField]
        private GameObject loadingPanel;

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

        private void Start()
        {
            StartCoroutine("WaitLoading");
        }

        private void SetData()
        {
            PrepareData();
            // Rows beyond the players on the board stay hidden.
            for (int i = 0; i < generalLeaderboardItems.Length; i++)
            {
                // With 10 rows and 6 players, rows 7 to 10 are hidden and rows 1 to 6 get
                // positions 1 to 6.
                generalLeaderboardItems[i].gameObject.SetActive(i < players.Count);
                if (i < players.Count)
                {
                    generalLeaderboardItems[i].SetLeaderboardItem(i + 1, players[i]);
                }
            }

            // The separate row needs both conditions: the current player is missing from the top,
            // and the fetched entry is flagged as the current player.
            if (IsCurrentPlayerOut() && currentPlayer.IsCurrentPlayer)
            {
                // The last general row is hidden while the separate row is shown, so the total
                // number of visible rows stays the same.
                generalLeaderboardItems[generalLeaderboardItems.Length - 1].gameObject.SetActive(false);
                // Position -1 makes the row show the entry's own Rank rather than a list index.
                playerOutLeaderboardItem.SetLeaderboardItem(-1, leaderboardData.GetCurrentPlayerScores());
                playerOutLeaderboardItem.gameObject.SetActive(true);
            }
            else
            {
                playerOutLeaderboardItem.gameObject.SetActive(false);
                // The last row shows only when the list fills every row.
                generalLeaderboardItems[generalLeaderboardItems.Length - 1].gameObject.SetActive(players.Count >= generalLeaderboardItems.Length);
            }
        }

        private bool IsCurrentPlayerOut()
        {
            foreach (LeaderboardItem playerInTop in players)
            {
                if (playerInTop.IsCurrentPlayer)
                {
                    return false;
                }
            }
            return true;
        }

        private void OnDestroy()
        {
            StopAllCoroutines();
        }

        private IEnumerator WaitLoading()
        {
            WaitForSeconds sec = new WaitForSeconds(1f);
            while (!leaderboardData.GetLoadingStatus())
            {
                yield return sec;
            }
            Debug.Log("Leaderboard: Players loaded");
            loadedPanel.SetActive(true);
            loadingPanel.SetActive(false);
            SetData();
        }

        private void PrepareData()
        {
            players = leaderboardData.GetPlayersScores();
            currentPlayer = leaderboardData.GetCurrentPlayerScores();
            if (currentPlayer.IsCurrentPlayer)
            {
                // The current player's fetched score is replaced with the score from the event
                // data.
                currentPlayer.Score = (long)GameEventSystem.GetGameEventDataAs<IScoreInfo>(TypeGameEvent.BugsWorld).GetScoreInfo();
            }
            // All fetched entries with the current player's ProfileID are removed, then the single
            // merged entry is added back.
            players.RemoveAll(x => x.ProfileID == currentPlayer.ProfileID);
            players.Add(currentPlayer);
            // Entries with a non-empty ProfileID are grouped, and each group keeps its highest
            // score. For example, two entries for one profile scoring 120 and 90 keep only the
            // 120.
            var distinctItems = players
            .Where(x => x.ProfileID != "")
            .GroupBy(x => x.ProfileID, (key, group) => group.OrderByDescending(x => x.Score).FirstOrDefault())
            .ToList();
            // This Where runs over the list from before the next line reassigns players. Its
            // results are read when AddRange runs, so every entry without an id is kept.
            var playersWithoutUserId = players.Where(x => x.ProfileID == "");
            players = distinctItems;
            players.AddRange(playersWithoutUserId);
            // The list is sorted by score and cut to the number of rows, so the current player may
            // drop out here.
            players = players.OrderByDescending(x => x.Score).Take(generalLeaderboardItems.Length).ToList();
        }
    }
}
