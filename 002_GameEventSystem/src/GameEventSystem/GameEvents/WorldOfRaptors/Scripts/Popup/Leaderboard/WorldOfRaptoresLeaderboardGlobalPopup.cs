/*
 * Shows a loading panel until the leaderboard data reports it is loaded, then fills the visible
 * rows. Init shows the loading panel. Start launches WaitLoading, which polls once per second and
 * then calls SetData, so SetLeaderboardData must be called before Start. SetData merges the
 * current player into the fetched scores, ranks them and trims them to the slot count. If the
 * current player misses the cut, the last slot is swapped for a separate row.
 */
using Leaderboards;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
namespace GameEventSystem.GameEvents.WorldOfRaptors.Scripts.Popup.Leaderboard
{
    public class WorldOfRaptoresLeaderboardGlobalPopup : FallAnimationPopup
    {
        [SerializeField] private LeaderboardItemUIGlobal[] generalLeaderboardItems;
        [SerializeField] private LeaderboardItemUIGlobal playerOutLeaderboardItem;
        [SerializeField] private GameObject loadedPanel;
        [SerializeField] private GameObject loadingPanel;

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
            StartCoroutine(nameof(WaitLoading));
        }

        private void SetData()
        {
            PrepareData();
            // PrepareData cuts the list down to the slot count, but it never fills it up: slots
            // beyond the players stay hidden.
            for (int i = 0; i < generalLeaderboardItems.Length; i++)
            {
                generalLeaderboardItems[i].gameObject.SetActive(i < players.Count);
                if (i < players.Count)
                {
                    // The rank shown is the 1-based place in this sorted list, not the item's
                    // Rank.
                    generalLeaderboardItems[i].SetLeaderboardItem(i + 1, players[i]);
                }
            }
            // PrepareData always adds the current player, so they are missing here only when their
            // score fell below the cut.
            if (IsCurrentPlayerOut() && currentPlayer.IsCurrentPlayer)
            {
                // The last regular slot is hidden so the separate row takes its place. With 10
                // slots and the player 15th, rows 1–9 show, plus the player's row with their Rank
                // or "?".
                generalLeaderboardItems[generalLeaderboardItems.Length - 1].gameObject.SetActive(false);
                playerOutLeaderboardItem.SetLeaderboardItem(-1, leaderboardData.GetCurrentPlayerScores());
                playerOutLeaderboardItem.gameObject.SetActive(true);
            }
            else
            {
                playerOutLeaderboardItem.gameObject.SetActive(false);
                generalLeaderboardItems[generalLeaderboardItems.Length - 1].gameObject.SetActive(players.Count >= generalLeaderboardItems.Length);
            }
        }

        private bool IsCurrentPlayerOut()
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
            StopAllCoroutines();
        }

        private IEnumerator WaitLoading()
        {
            WaitForSeconds sec = new WaitForSeconds(1);
            // The loop has no timeout, so the popup stays on the loading panel until the status
            // turns true.
            while (!leaderboardData.GetLoadingStatus())
            {
                yield return sec;
            }
            Debug.Log($"Leaderboard: Players loaded");
            loadedPanel.SetActive(true);
            loadingPanel.SetActive(false);
            SetData();
        }

        private void PrepareData()
        {
            players = leaderboardData.GetPlayersScores();
            currentPlayer = leaderboardData.GetCurrentPlayerScores();
            // Old entries with the current player's ID are dropped before the fresh entry is
            // added, so the current player appears once with current data.
            players.RemoveAll(x => x.ProfileID == currentPlayer.ProfileID);

           
            players.Add(currentPlayer);
            // Entries sharing a non-empty ProfileID collapse into the one with the highest score.
            // For example, 300 and 500 for one ID keep only 500.
            var groupedPlayers = players.Where(x => x.ProfileID != "").GroupBy(x => x.ProfileID)
                              .Select(group => group.OrderByDescending(x => x.Score)
                              .FirstOrDefault()).ToList();
            // Entries with an empty ProfileID are kept one by one rather than merged.
            var otherPlayers = players.Where(x => x.ProfileID == "");
           
            players = groupedPlayers;
            players.AddRange(otherPlayers);
            // OrderByDescending is stable, so tied scores keep their earlier order before the list
            // is cut to the slot count.
            players = players.OrderByDescending(x => x.Score).Take(generalLeaderboardItems.Length).ToList();
        }
    }
}
