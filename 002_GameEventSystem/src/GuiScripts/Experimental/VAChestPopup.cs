/*
 * Reward popup for the flying chest: it previews the possible rewards, plays a rewarded video and
 * grants one random prize on success. Show fills in the preview from the current planet's coin
 * rate and opened creatures before the base popup appears. ShowVA sets PlayerData.IsRewardShowing
 * while the video runs. The success callback rolls the prize, clears the flag and records the ad,
 * and the close callback clears the flag and refreshes the buttons. CheckAds and
 * ShowVideoAdsButton switch the video button on once the wait button reports a loaded ad.
 */
using System;
using CoreScripts.PlayerData;
using Enums;
using UnityEngine;
using UnityEngine.UI;

namespace GuiScripts.Experimental
{
    public class VAChestPopup : ScaleGrowUpAnimationPopup
    {
        [SerializeField] private GameObject mainRegion;
        [SerializeField] private Text[] mainRewardsTexts;
        [SerializeField] private Image mainCreatureImage;
        [SerializeField] private GameObject rewardRegion;
        [SerializeField] private Image rewardImage;
        [SerializeField] private Text rewardText;
        [SerializeField] private Sprite[] rewardSprites;
        [SerializeField] private Tools.WaitAdsButton waitAdsButton;
        [SerializeField] private Button videoAdsButton;

        /// <summary>
        /// Ad type used when recording the shown ad in the statistics and in the video-ad counts.
        /// </summary>
        private TypeAdWarning typeAdWarning = TypeAdWarning.RewardChest;

        protected override void Init()
        {
            base.Init();
            CheckAds();
        }

        protected override void Show()
        {
            // The coin range shown is one to five minutes of income, matching the roll of 1 to 5
            // minutes in ShowVA.
            var coinsPerMinute = (double)PlayerData.DataResources.CoinsPerSecond * 60;
            // The preview creature is four ids below the number opened, with that number capped at
            // 24. For example, 10 opened gives 6, 3 opened clamps to 0, and 30 opened gives 20.
            var maxCreatureId = Math.Min(24,
                PlayerData.DataPlanets.GetCurrentPlanet.PlanetProgressData.GetNumberOpenedCreatures()) - 4;
            if (maxCreatureId < 0) maxCreatureId = 0;
            maxCreatureId = Math.Min(22, maxCreatureId);
            mainRewardsTexts[0].text = GameHelper.FormatPrice(coinsPerMinute) + " - " + GameHelper.FormatPrice(coinsPerMinute * 5);
            mainRewardsTexts[1].text = "1 - 4";
            mainRewardsTexts[2].text = Dordevel.Localizator.Translate("VA.Chest.Popup.Creature.Text");
            mainCreatureImage.sprite = CreaturesDB.GetSpriteOfCreature(maxCreatureId, PlayerData.DataPlanets
                .GetCurrentPlanet.PlanetProgressData.ActualRace);
            base.Show();
        }

        private void Start()
        {
            waitAdsButton.StartCheckAds();
        }

        public void ShowVA()
        {
            // Returns without feedback if no video is loaded or if a reward video is already
            // running.
            if (!Dordevel.DordevelLocator.getPlugin().IsRewardedVideoLoaded) return;
            if (PlayerData.IsRewardShowing) return;
            void OnSuccess()
            {
                rewardRegion.SetActive(true);
                mainRegion.SetActive(false);
                // The roll is 0 to 99: 0 to 74 gives coins (75%), 75 to 89 gives diamonds (15%),
                // and 90 to 99 gives a creature (10%).
                var random = UnityEngine.Random.Range(0, 100);
                if (random < 75) // Получение монет
                {
                    // One to five minutes of income. For example, a roll of 3 at 2 coins per
                    // second gives 360.
                    var coinsReward = UnityEngine.Random.Range(1, 6) * 60 * (double)PlayerData.DataResources.CoinsPerSecond;
                    rewardImage.sprite = rewardSprites[0];
                    rewardText.text = "+" + GameHelper.FormatPrice(coinsReward);
                    PlayerData.DataResources.AddMoney(coinsReward, TypeMoney.Coin);
                }
                else if (random < 90)
                {
                    // Gives 1 to 4 diamonds, as the preview says: the upper bound is excluded.
                    var diamondsReward = UnityEngine.Random.Range(1, 5);
                    rewardImage.sprite = rewardSprites[1];
                    rewardText.text = $"+{diamondsReward}";
                    PlayerData.DataResources.AddMoney(diamondsReward, TypeMoney.Diamond);
                }
                else
                {
                    // Picks from the three ids just below the highest opened one. For example, 10
                    // opened gives a top of 9 and a roll of 6, 7 or 8. The result never exceeds
                    // 22, and with few opened it is at least 0.
                    var maxCreatureId =
                        Math.Min(
                            PlayerData.DataPlanets.GetCurrentPlanet.PlanetProgressData.GetNumberOpenedCreatures(), 24) - 1;
                    maxCreatureId = Math.Min(22, UnityEngine.Random.Range(maxCreatureId - 3, maxCreatureId));
                    if (maxCreatureId < 0) maxCreatureId = 0;
                    rewardImage.sprite = CreaturesDB.GetSpriteOfCreature(maxCreatureId, PlayerData.DataPlanets
                        .GetCurrentPlanet.PlanetProgressData.ActualRace);
                    rewardText.text = "+1";
                    // Spawns the rolled creature at a random point taken from CatsLifeZone.
                    GameController.Instance.CreateCat(maxCreatureId, CatsLifeZone.GetRandomVector2);
                }

                // The flag is cleared here as well as in RewardVideoClosed, so either callback
                // ends the showing state.
                PlayerData.IsRewardShowing = false;
                PlayerData.DataStatistic.SetAdWarningAsShowed(typeAdWarning);
                PlayerData.DataVideoAds.CountShowedAd(typeAdWarning);
            }
            void ShowRewardVideo()
            {
                PlayerData.IsRewardShowing = true;
                // The plugin receives OnSuccess, which grants the prize, and RewardVideoClosed,
                // which resets the state and the buttons.
                Dordevel.DordevelLocator.getPlugin().ShowRewardedVideoAd(OnSuccess, RewardVideoClosed);
            }
            ShowRewardVideo();
        }

        private void RewardVideoClosed()
        {
            PlayerData.IsRewardShowing = false;
            CheckAds();
            // Restarts polling so the wait button can report the next loaded ad.
            waitAdsButton.StartCheckAds();
        }

        private void Cancel()
        {
            RewardVideoClosed();
            Close();
        }

        private void CheckAds()
        {
            // The wait button is hidden in both cases, and only the video button is toggled.
            waitAdsButton.gameObject.SetActive(false);
            if (waitAdsButton.IsAdsLoaded)
                videoAdsButton.gameObject.SetActive(true);
            else
            {
                // Removing the handler before adding it keeps a single subscription when CheckAds
                // runs more than once.
                waitAdsButton.OnAdsLoadedEvent -= ShowVideoAdsButton;
                waitAdsButton.OnAdsLoadedEvent += ShowVideoAdsButton;
                videoAdsButton.gameObject.SetActive(false);
            }
        }

        private void ShowVideoAdsButton()
        {
            videoAdsButton.gameObject.SetActive(true);
        }
    }
}
