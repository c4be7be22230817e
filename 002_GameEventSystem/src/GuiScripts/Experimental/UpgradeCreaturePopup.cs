/*
 * Offers to upgrade a creature to the next id in exchange for watching a rewarded video.
 * SetCreature must run before ShowVA, because the success callback replaces that stored creature
 * in the current planet's save data and then transforms it. CheckAds shows the video button now or
 * waits for WaitAdsButton's loaded event, and RewardVideoClosed repeats that check after each ad.
 * The shared PlayerData.IsRewardShowing flag blocks a second ad while one is open, and the
 * finished flag keeps the close button inert until the reward animation ends.
 */
using CoreScripts.PlayerData;
using CoreScripts.PlayerData.SaveModels;
using DG.Tweening;
using Tools;
using UnityEngine;
using UnityEngine.UI;
using Dordevel;

namespace GuiScripts.Experimental
{

    public class UpgradeCreaturePopup : ScaleGrowUpAnimationPopup
    {
        /// <summary>
        /// The one warning type this popup records, used both to mark the warning as shown and to
        /// count the watched ad.
        /// </summary>
        private Enums.TypeAdWarning typeAdWarning = Enums.TypeAdWarning.UpgradeNewCreature;
        
        [SerializeField] private Image currentCreature;
        [SerializeField] private Image upgradedCreature;
        
        [SerializeField] private GameObject mainRegion;
        [SerializeField] private GameObject rewardRegion;

        [SerializeField] private Transform rewardGlow;
        [SerializeField] private Image rewardImage;
        [SerializeField] private WaitAdsButton waitAdsButton;
        [SerializeField] private Button videoAdsButton;
        
        
        /// <summary>
        /// Set only when the reward grow-in tween completes; ClosePopup ignores clicks until then.
        /// </summary>
        private bool finished;

        private Cat creature;

        /// <summary>
        /// Runs the base popup setup, then picks which ad button is visible.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            CheckAds();
        }

        private void Start()
        {
            waitAdsButton.StartCheckAds();
        }

        /// <summary>
        /// Uses the planet's current race for both sprites; for example, creature id 4 shows
        /// sprites 4 and 5.
        /// </summary>
        public void SetCreature(Cat creature) ///<summary>Ustaw creature</summary>
        {
            this.creature = creature;
            var id = creature.GetId;
            currentCreature.sprite = CreaturesDB.GetSpriteOfCreature(id, PlayerData.DataPlanets.GetCurrentPlanet.PlanetProgressData.ActualRace);
            upgradedCreature.sprite = CreaturesDB.GetSpriteOfCreature(id + 1, PlayerData.DataPlanets.GetCurrentPlanet.PlanetProgressData.ActualRace);
        }

        public void ShowVA()///<summary>Oglądnięcie video i ulepszenie creature</summary>
        {
            // Both guards return silently: no video is loaded, or another reward ad is already
            // showing under the shared flag.
            if (!DordevelLocator.getPlugin().IsRewardedVideoLoaded)
                return;
            if (PlayerData.IsRewardShowing)
                return;
            System.Action successCallback = () =>
            {
                var newCreatureData = CreaturesDB.GetCreatureInfo(creature.GetId + 1);
                var isLastCreature = CreaturesDB.IsLastCreature(creature.GetId + 1);
                // A last creature is placed at the life zone centre, and any other keeps the old
                // creature's position; the old save item is removed before the new one is added,
                // so the entries are swapped.
                var newSaveCreatureItem = new CreatureItem(creature.GetId + 1, newCreatureData.IdRegion,
                    isLastCreature ? CatsLifeZone.GetCenterOfZone : (Vector3?) creature.transform.position, true);
                PlayerData.DataPlanets.GetCurrentPlanet.PlanetResourceData.RemoveCreature(creature.GetSavesCreatureItem);
                PlayerData.DataPlanets.GetCurrentPlanet.PlanetResourceData.AddNewCreature(newSaveCreatureItem);
                creature.BecomeNewCreature(newSaveCreatureItem, true, false);
                // Clears the showing flag and restarts the ad checks as if the video had just
                // closed.
                RewardVideoClosed();
                PlayerData.DataStatistic.SetAdWarningAsShowed(typeAdWarning);
                PlayerData.DataVideoAds.CountShowedAd(typeAdWarning);

                mainRegion.SetActive(false);
                rewardRegion.SetActive(true);
                // This is read after BecomeNewCreature, and it uses GetId - 1 while the sprite set
                // after the shrink uses GetId, so the image shrinks on one sprite and grows back
                // on the next.
                rewardImage.sprite = CreaturesDB.GetSpriteOfCreature(creature.GetId - 1, PlayerData.DataPlanets.GetCurrentPlanet.PlanetProgressData.ActualRace);
                rewardImage.transform.DOScale(Vector3.zero, 0.6f).SetEase(Ease.InOutFlash).SetDelay(0.3f).OnComplete(() =>
                {
                    rewardGlow.localScale = Vector3.zero;
                    rewardGlow.gameObject.SetActive(true);
                    rewardGlow.DOScale(Vector3.one, 0.8f);
                    // Loops of -1 keep the glow spinning until the tween is killed.
                    rewardGlow.DORotate(new Vector3(0, 0, 360), 3f, RotateMode.FastBeyond360)
                        .SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
                    rewardImage.sprite = CreaturesDB.GetSpriteOfCreature(creature.GetId, PlayerData.DataPlanets.GetCurrentPlanet.PlanetProgressData.ActualRace);
                    rewardImage.transform.DOScale(Vector3.one, 0.8f).SetEase(Ease.InOutFlash)
                        .OnComplete(() =>
                        {
                            finished = true;
                        });
                });
                // Saves at once, without waiting for the animation.
                PlayerData.Save(true);
            };

            System.Action showRewardVideoAction =
                () =>
                {
                    PlayerData.IsRewardShowing = true;
                    // RewardVideoClosed is also the close callback, so the flag is cleared whether
                    // or not the reward succeeds.
                    DordevelLocator.getPlugin().ShowRewardedVideoAd(successCallback, RewardVideoClosed);
                };
            
            showRewardVideoAction.Invoke();
        }

        public void ClosePopup() ///<summary>Przycisk wyjścia z popupa</summary>
        {
            if (finished)
                Close();
        }
        
        /// <summary>
        /// Common reset after any ad outcome: clearing the flag lets ShowVA run again.
        /// </summary>
        private void RewardVideoClosed()
        {
            PlayerData.IsRewardShowing = false;

            CheckAds();
            waitAdsButton.StartCheckAds();
        }
        
        /// <summary>
        /// Unlike ClosePopup, this closes whether or not finished is set.
        /// </summary>
        private void Cancel() ///<summary>Anuluj event</summary>
        {
            RewardVideoClosed();
            Close();
        }

        private void CheckAds()///<summary>Sprawdź czy ads rewarda jest załadowany</summary>
        {
            // The wait button is hidden in both branches; only the video button depends on the
            // load state.
            waitAdsButton.gameObject.SetActive(false);
            if (waitAdsButton.IsAdsLoaded)
                videoAdsButton.gameObject.SetActive(true);
            else
            {
                // Removed before it is added, so repeated checks keep one handler on the event.
                waitAdsButton.OnAdsLoadedEvent -= ShowVideoAdsButton;
                waitAdsButton.OnAdsLoadedEvent += ShowVideoAdsButton;
                videoAdsButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Handler for OnAdsLoadedEvent, which reveals the video button once an ad arrives.
        /// </summary>
        private void ShowVideoAdsButton()
        {
            videoAdsButton.gameObject.SetActive(true);
        }
    }
}
