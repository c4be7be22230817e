/*
 * Fills one leaderboard row from a LeaderboardItem: a background chosen by whether the item is the
 * current player, position, name, score and online marker, with the avatar copied every physics
 * step.
 */
using Leaderboards;
using UnityEngine;
using UnityEngine.UI;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup.Leaderboard
{
    public class LeaderboardItemUI : MonoBehaviour
    {
        [SerializeField] Image back;
        [SerializeField] Sprite currentPlayerBackState;
        [SerializeField] Sprite anotherPlayerBackState;

        [SerializeField] Text[] numberOfPlayerText;
        [SerializeField] Image avatarOfPlayer;
        [SerializeField] Text namePlayerText;
        [SerializeField] Text scoreText;
        [SerializeField] GameObject[] onlineStates = new GameObject[2];

        private LeaderboardItem item;

        public void SetLeaderboardItem(int position, LeaderboardItem newItem)
        {
            item = newItem;
            back.sprite = item.IsCurrentPlayer ? currentPlayerBackState : anotherPlayerBackState;
            // A position of -1 means use the item's own Rank, shown as ? when that rank is also
            // -1; for example, (-1, Rank 57) shows 57.
            string positionStr = position != -1 ? $"{position}" : ((newItem.Rank == -1) ? "?" : newItem.Rank.ToString() ?? "");
            foreach (var positionText in numberOfPlayerText)
            {
                positionText.text = positionStr;
            }
            namePlayerText.text = item.Name;
            scoreText.text = $"{item.Score}";

            // Slot 0 shows when the player is online and slot 1 when offline, so exactly one of
            // the two is active.
            onlineStates[0].SetActive(newItem.IsOnline);
            onlineStates[1].SetActive(!newItem.IsOnline);
        }

        private void FixedUpdate()
        {
            // The avatar is re-read each step so one that arrives after the row is filled still
            // appears; SetLeaderboardItem must run first because item is read without a null
            // check.
            avatarOfPlayer.sprite = item.Avatar;
        }
    }
}
