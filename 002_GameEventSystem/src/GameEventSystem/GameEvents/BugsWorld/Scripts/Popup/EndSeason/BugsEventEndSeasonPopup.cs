/*
 * Shows a player's end-of-season results for the bugs event. SetData fills the texts, then picks
 * the reward sprites and the share message key from the player's rank band. PressConfirmShare
 * builds a localized share text from that key and the stored rank. OpenSecondPartPopup fades in
 * the second panel. EndEventResults is a plain carrier for the result values.
 */
using DG.Tweening;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Popup;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.DatasOfPopups;
using UnityEngine;
using UnityEngine.UI;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.EndSeason
{
    public class BugsWorldEndSeasonPopup : ScaleGrowUpAnimationPopup
    {
        [Header("Parts of popup links")]
        [SerializeField]
        private Text rankText;
        [SerializeField]
        private Text diamondsText;
        [SerializeField]
        private Text coinsText;
        [SerializeField]
        private Image uniqueRewardImage;
        [SerializeField]
        private Image rewardPicture;
        [SerializeField]
        private Image shareImagePreview;
        [SerializeField]
        private Text rankMedalText;
        [SerializeField]
        private Image secondWindowReward;

        [Header("Sprites links")]
        [SerializeField]
        private Sprite[] uniqueRewardsSprites;
        [SerializeField]
        private Sprite[] rewardPictureSprites;

        [Header("Second part of popup links")]
        [SerializeField]
        private GameObject secondPartPopup;
        [SerializeField]
        private CanvasGroup secondPartPopupCanvasGroup;

        /// <summary>
        /// SetData sets this and PressConfirmShare reads it. A rank below 1 matches no branch, so
        /// the key stays unchanged.
        /// </summary>
        private string shareTraslationString;
        private int playerRank;

        public void SetData(IEventResults eventResults)
        {
            playerRank = eventResults.PlayerRank;
            coinsText.text = "+ " + GameHelper.FormatPrice(eventResults.CoinsReward, false);
            rankText.text = $"{Dordevel.Localizator.Translate("RaptorsEvent.EndSeasonPopup.RankText", SystemLanguage.Unknown)} {eventResults.PlayerRank}";
            rankMedalText.text = eventResults.PlayerRank.ToString();
            // The unique reward panel shows for the top ten only.
            uniqueRewardImage.gameObject.transform.parent.gameObject.SetActive(eventResults.PlayerRank <= 10);
            // The rank bands are checked from worst to best. Ranks above 500 hide the diamonds,
            // the unique reward and the picture. Ranks 11 to 500 show diamonds only. Both of these
            // bands use the same share key.
            if (eventResults.PlayerRank > 500)
            {
                diamondsText.gameObject.transform.parent.gameObject.SetActive(false);
                uniqueRewardImage.gameObject.transform.parent.gameObject.SetActive(false);
                rewardPicture.gameObject.SetActive(false);
                shareTraslationString = "BugsEvent.EndSeasonPopup.ShareRankMessage.500";
            }

            else if (eventResults.PlayerRank > 10 && eventResults.PlayerRank <= 500)
            {

                uniqueRewardImage.transform.parent.gameObject.gameObject.SetActive(false);
                diamondsText.text = $"+ {eventResults.DiamondsReward}";
                rewardPicture.gameObject.SetActive(false);
                shareTraslationString = "BugsEvent.EndSeasonPopup.ShareRankMessage.500";
            }
            else if (eventResults.PlayerRank <= 10 && eventResults.PlayerRank > 3)
            {
                // Ranks 4 to 10 share sprite index 3. Ranks 3, 2 and 1 use indices 2, 1 and 0; for
                // example, rank 7 uses uniqueRewardsSprites[3] and rewardPictureSprites[3].
                uniqueRewardImage.sprite = uniqueRewardsSprites[3];
                diamondsText.text = $"+ {eventResults.DiamondsReward}";
                rewardPicture.sprite = rewardPictureSprites[3];
                // Only this band resizes and recenters the unique reward image. The other bands
                // keep its size and position.
                uniqueRewardImage.rectTransform.sizeDelta = new Vector2(175, 225);
                uniqueRewardImage.rectTransform.localPosition = new Vector3(0, 0, 0);
                secondWindowReward.sprite = uniqueRewardsSprites[3];
                shareTraslationString = "BugsEvent.EndSeasonPopup.ShareRankMessage.10";

            }
            else if (eventResults.PlayerRank == 3)
            {
                uniqueRewardImage.sprite = uniqueRewardsSprites[2];
                diamondsText.text = $"+ {eventResults.DiamondsReward}";
                rewardPicture.sprite = rewardPictureSprites[2];
                secondWindowReward.sprite = uniqueRewardsSprites[2];
                shareTraslationString = "BugsEvent.EndSeasonPopup.ShareRankMessage.3";

            }
            else if (eventResults.PlayerRank == 2)
            {
                uniqueRewardImage.sprite = uniqueRewardsSprites[1];
                diamondsText.text = $"+ {eventResults.DiamondsReward}";
                rewardPicture.sprite = rewardPictureSprites[1];
                secondWindowReward.sprite = uniqueRewardsSprites[1];
                shareTraslationString = "BugsEvent.EndSeasonPopup.ShareRankMessage.2";

            }
            else if (eventResults.PlayerRank == 1)
            {
                uniqueRewardImage.sprite = uniqueRewardsSprites[0];
                diamondsText.text = $"+ {eventResults.DiamondsReward}";
                rewardPicture.sprite = rewardPictureSprites[0];
                secondWindowReward.sprite = uniqueRewardsSprites[0];
                shareTraslationString = "BugsEvent.EndSeasonPopup.ShareRankMessage.1";
            }
        }
        public void PressConfirmShare()
        {
            StoreItems.GetByNameKey("sharePrice");

            // The translated template is formatted twice. The first pass fills in playerRank, and
            // the second pass fills in the Google Play and App Store share links. Placeholders
            // meant for the links must therefore survive the first pass, for example by being
            // escaped as {{0}} in the template.
            string text = string.Format(string.Format(Dordevel.Localizator.Translate(shareTraslationString, SystemLanguage.Unknown), playerRank), LinkList.GetLink(TypeLink.ShareLink, IDCheckerInternalDordevel.BundleData.Platform.GooglePlay), LinkList.GetLink(TypeLink.ShareLink, IDCheckerInternalDordevel.BundleData.Platform.AppStore));

            // The callback given to Share raises the player's sharing count and the event's share
            // count.
            ShareManager.Share("", $"{text} https://share-link.example/app", shareImagePreview.sprite.texture, delegate ()
            {
                CoreScripts.PlayerData.PlayerData.DataStatistic.PlayerStatisticData.ValueOfAmountSharing++;
                GameEventSystem.GetGameEventDataAs<global::GameEventSystem.GameEvents.BugsWorld.Scripts
                    .Save.Wrappers.BugsWorldDataWrapper>(global::GameEventSystem.Core.TypeGameEvent.BugsWorld).GetStatiscticDataSetter.AddDwEventShareCount();
            });
        }

        /// <summary>
        /// Only closes the popup.
        /// </summary>
        public void CloseOrOpenSecondPartPopup()
        {
            Close();
        }

        public void OpenSecondPartPopup()
        {
            secondPartPopup.SetActive(true);
            // Fades the canvas group's alpha to 1 over one second, starting from whatever alpha it
            // currently has.
            secondPartPopupCanvasGroup.DOFade(1f, 1f);
        }
    }

    public class EndEventResults : IEventResults
    {
        public double DiamondsReward { get; set; }
        public double CoinsReward { get; set; }
        public int PlayerRank { get; set; }
        /// <summary>
        /// SkinType defaults to -1 when it is not set. This popup does not read it.
        /// </summary>
        public int SkinType { get; set; } = -1;
    }
}
