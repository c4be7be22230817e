/*
 * Displays one leaderboard row: a background chosen by whether the entry is the current player,
 * the position in every position text, the name, the score and the online state. It also hides
 * season reward objects for low positions. The avatar sprite is copied from the item on every
 * FixedUpdate, so an avatar that arrives after SetLeaderboardItem still appears.
 */
using Leaderboards;
using UnityEngine;
using UnityEngine.UI;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.Leaderboard
{
    public class LeaderboardItemUI : MonoBehaviour
    {
        [SerializeField]
        private Image back;
        [SerializeField]
        private Sprite currentPlayerBackState;
        [SerializeField]
        private Sprite anotherPlayerBackState;
        [SerializeField]
        private Text[] numberOfPlayerText;
        [SerializeField]
        private Image avatarOfPlayer;
        [SerializeField]
        private Text namePlayerText;
        [SerializeField]
        private Text scoreText;
        [SerializeField]
        private GameObject[] onlineStates = new GameObject[2];
        [SerializeField]
        private GameObject[] seasonRewardObjects;

        private LeaderboardItem item;

        public void SetLeaderboardItem(int position, LeaderboardItem newItem)
        {
            item = newItem;
            back.sprite = item.IsCurrentPlayer ? currentPlayerBackState : anotherPlayerBackState;
            string positionString;
            // For -1, the row shows the entry's own Rank, and shows "?" when that Rank is also -1.
            if (position == -1)
            {
                positionString = newItem.Rank == -1 ? "?" : newItem.Rank.ToString();
            }
            else
            {
                positionString = $"{position}";
            }
            SetSeasonsReward(positionString);
            for (int i = 0; i < numberOfPlayerText.Length; i++)
            {
                numberOfPlayerText[i].text = positionString;
            }
            namePlayerText.text = item.Name;
            scoreText.text = $"{item.Score}";
            // Index 0 is the online indicator and index 1 the offline one, so exactly one of them
            // is active.
            onlineStates[0].SetActive(newItem.IsOnline);
            onlineStates[1].SetActive(!newItem.IsOnline);
        }

        private void SetSeasonsReward(string positionString)
        {
            int position;
            // A position of "?" does not parse, so the reward objects are left as they are.
            if (!int.TryParse(positionString, out position))
            {
                return;
            }
            // Positions 11 to 500 hide reward objects 3 and 2. Positions above 500 also hide
            // object 1. Positions 1 to 10 change nothing, and nothing here is reactivated.
            if (position > 10 && position <= 500)
            {
                seasonRewardObjects[3].SetActive(false);
                seasonRewardObjects[2].SetActive(false);
            }
            if (position > 500)
            {
                seasonRewardObjects[3].SetActive(false);
                seasonRewardObjects[2].SetActive(false);
                seasonRewardObjects[1].SetActive(false);
            }
        }

        private void FixedUpdate()
        {
            avatarOfPlayer.sprite = item.Avatar;
        }
    }
}
