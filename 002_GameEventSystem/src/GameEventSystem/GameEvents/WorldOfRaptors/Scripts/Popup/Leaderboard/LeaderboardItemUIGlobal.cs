/*
 * Fills one leaderboard row from a LeaderboardItem. SetLeaderboardItem sets the background, the
 * position labels, the name, the score and the online marker once. FixedUpdate then copies the
 * item's avatar on every physics step, so it needs SetLeaderboardItem to have run first.
 */
using Leaderboards;
using UnityEngine;
using UnityEngine.UI;

namespace GameEventSystem.GameEvents.WorldOfRaptors.Scripts.Popup.Leaderboard
{
    public class LeaderboardItemUIGlobal : MonoBehaviour
    {
        [SerializeField] private Image back;
        [SerializeField] private Sprite currentPlayerBackState;
        [SerializeField] private Sprite anotherPlayerBackState;
        [SerializeField] private GameObject[] onlineStates = new GameObject[2];
        [SerializeField] private Text[] numberOfPlayerText;
        [SerializeField] private Image avatarOfPlayer;
        [SerializeField] private Text namePlayerText;
        [SerializeField] private Text scoreText;


        private LeaderboardItem item;

        public void SetLeaderboardItem(int position, LeaderboardItem newItem)
        {
            item = newItem;
            back.sprite = item.IsCurrentPlayer ? currentPlayerBackState : anotherPlayerBackState;
            // A position of -1 means "use the item's own Rank", and a Rank of -1 shows "?". For
            // example, position 3 gives "3", and position -1 with Rank 57 gives "57".
            var pos = position == -1 ? 
                newItem.Rank == -1 ? "?" : newItem.Rank.ToString() :
                $"{position}";
            for (int i = 0; i < numberOfPlayerText.Length; i++)
            {
                numberOfPlayerText[i].text = pos;
            }
            namePlayerText.text = item.Name;
            scoreText.text = $"{item.Score}";
            // Entry 0 is shown when the player is online and entry 1 when offline, so the array
            // needs at least two elements.
            onlineStates[0].SetActive(newItem.IsOnline);
            onlineStates[1].SetActive(!newItem.IsOnline);
        }

        private void FixedUpdate()
        {
            // The avatar is read again each step, so a later change to item.Avatar appears without
            // another SetLeaderboardItem call.
            avatarOfPlayer.sprite = item.Avatar;
        }
    }
}
