/*
 * Shows the end-of-season result. SetData fills the rank, coin, diamond and skin widgets, picks a
 * reward picture and a share-message key by rank tier, and stores the rank. PressConfirmShare
 * later builds the share text from that key and rank, so SetData must run first.
 * OpenSecondPartPopup reveals a second panel by fading it in.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Dordevel;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup.EndSeason
{
    /// <summary>
    /// Plain data carrier for the season outcome; SetData reads a SkinType of -1 as no skin reward.
    /// </summary>
    public class EventResult : IEventResults
    {
        public double DiamondsReward { get; set; }
        public double CoinsReward { get; set; }
        public int PlayerRank { get; set; }
        public int SkinType { get; set; }
    }

    public class SpiderEnemyEndSeasonPopup : ScaleGrowUpAnimationPopup
    {
        [Header("Parts of popup links")]
        [SerializeField] Text rankText;
        [SerializeField] Text diamondsText;
        [SerializeField] Text coinsText;
        [SerializeField] Image uniqueRewardImage;
        [SerializeField] GameObject uniqueRewardTrophy;
        [SerializeField] Image rewardPicture;
        [SerializeField] Image shareImagePreview;
        [SerializeField] Text rankMedalText;
        [SerializeField] Image secondWindowReward;

        [Header("Sprites links")]
        [SerializeField] Sprite[] rewardPictureSprites;
        [SerializeField] Sprite[] skinPictureSprites;

        [Header("Second part of popup links")]
        [SerializeField] GameObject secondPartPopup;
        [SerializeField] CanvasGroup secondPartPopupCanvasGroup;

        /// <summary>
        /// Localization key chosen by SetData's rank tier and translated by PressConfirmShare.
        /// </summary>
        string shareTraslationString;
        int playerRank;
        
        public void SetData(IEventResults eventResults)
        {
            playerRank = eventResults.PlayerRank;
            coinsText.text = "+ " + GameHelper.FormatPrice(eventResults.CoinsReward, false);
            rankText.text = $"{Localizator.Translate("SpiderEvent.Popup.EndSeason.RankText")} {eventResults.PlayerRank}";
            rankMedalText.text = eventResults.PlayerRank.ToString();

            // A SkinType of -1 means no skin, so the trophy is hidden; any other value indexes
            // skinPictureSprites and must be below that array's length.
            if (eventResults.SkinType != -1)
            {
                uniqueRewardImage.sprite = skinPictureSprites[eventResults.SkinType];
                secondWindowReward.sprite = skinPictureSprites[eventResults.SkinType];
            }
            else
            {
                uniqueRewardTrophy.SetActive(false);
            }

            // Rank tiers are tested from worst to best, and each tier returns early. Above 500
            // hides the diamonds row and the reward picture; 11–500 shows diamonds but no picture;
            // 4–10, 3, 2 and 1 use reward sprites 3, 2, 1 and 0. A rank of 0 or below matches no
            // tier, so the diamonds text and the share key stay as they were.
            if (eventResults.PlayerRank > 500)
            {
                // Hides the parent of the diamonds text so its whole row disappears.
                diamondsText.transform.parent.gameObject.SetActive(false);
                rewardPicture.gameObject.SetActive(false);
                shareTraslationString = "SpiderEvent.Popup.EndSeason.ShareRankMessage.500";
                return;
            }

            if (eventResults.PlayerRank <= 500 && eventResults.PlayerRank > 10)
            {
                diamondsText.text = "+ " + eventResults.DiamondsReward;
                rewardPicture.gameObject.SetActive(false);
                shareTraslationString = "SpiderEvent.Popup.EndSeason.ShareRankMessage.500";
                return;
            }

            if (eventResults.PlayerRank <= 10 && eventResults.PlayerRank > 3)
            {
                diamondsText.text = "+ " + eventResults.DiamondsReward;
                rewardPicture.sprite = rewardPictureSprites[3];
                shareTraslationString = "SpiderEvent.Popup.EndSeason.ShareRankMessage.10";
                return;
            }

            if (eventResults.PlayerRank == 3)
            {
                diamondsText.text = "+ " + eventResults.DiamondsReward;
                rewardPicture.sprite = rewardPictureSprites[2];
                shareTraslationString = "SpiderEvent.Popup.EndSeason.ShareRankMessage.3";
                return;
            }

            if (eventResults.PlayerRank == 2)
            {
                diamondsText.text = "+ " + eventResults.DiamondsReward;
                rewardPicture.sprite = rewardPictureSprites[1];
                shareTraslationString = "SpiderEvent.Popup.EndSeason.ShareRankMessage.2";
                return;
            }

            if (eventResults.PlayerRank == 1)
            {
                diamondsText.text = "+ " + eventResults.DiamondsReward;
                rewardPicture.sprite = rewardPictureSprites[0];
                shareTraslationString = "SpiderEvent.Popup.EndSeason.ShareRankMessage.1";
            }
        }

        public void PressConfirmShare()
        {
            var item = StoreItems.GetByNameKey("sharePrice");
            // The translated message is formatted twice: first with the player's rank, then the
            // result with the Google Play and App Store share links.
            var message = string.Format(string.Format(Localizator.Translate(shareTraslationString), playerRank),
                LinkList.GetLink(TypeLink.ShareLink, IDCheckerInternalDordevel.BundleData.Platform.GooglePlay),
                LinkList.GetLink(TypeLink.ShareLink, IDCheckerInternalDordevel.BundleData.Platform.AppStore));

            // The preview sprite's texture is sent as the image, and the callback adds one share
            // to the player statistics.
            ShareManager.Share("", message + " https://share.example/app", shareImagePreview.sprite.texture, () =>
            {
                CoreScripts.PlayerData.PlayerData.DataStatistic.PlayerStatisticData.ValueOfAmountSharing += 1;
            });
        }

        public void CloseOrOpenSecondPartPopup()
        {
            OpenSecondPartPopup();
        }

        public void OpenSecondPartPopup()
        {
            secondPartPopup.SetActive(true);
            // The panel is activated first so the fade is visible; DOTween then brings the group's
            // alpha to 1 over one second.
            secondPartPopupCanvasGroup.DOFade(1, 1f);
        }
    }
}
