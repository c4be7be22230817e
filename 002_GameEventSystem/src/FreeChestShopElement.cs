/*
 * Runs the shop's free chest on two stored timers and the shared SpaceAndDiamond experiment data.
 * Claiming a chest starts a 24-hour spawn timer. Once that runs out, Init or Refresh starts a
 * 4-hour lock timer, and ChestReady keeps it from being restarted again and again. The player's
 * first chest skips the lock. TakeChest pays only when no lock is running, and SkipTime trades a
 * rewarded video for 30 minutes off the lock. Init must run before Refresh, because Refresh reads
 * the experiment model that Init loads.
 */
using System;

using CoreScripts.PlayerData;

using ExperimentsSystemScripts;
using ExperimentsSystemScripts.Save.SaveModels;


using UnityEngine;
using UnityEngine.UI;

using Random = UnityEngine.Random;

using Dordevel;
using Enums;
public class FreeChestShopElement : MonoBehaviour
{
    [SerializeField]
    private Text timerText;

    [SerializeField]
    private GameObject skipTimeButton;

    [SerializeField]
    private GameObject takeButton;

    [SerializeField]
    private GameObject glowBG;

    [SerializeField]
    private RectTransform titleRect;

    [SerializeField]
    private RectTransform takeButtonRect;
    
    /// <summary>
    /// Seconds between claiming a chest and the next one appearing: 86400, which is 24 hours.
    /// </summary>
    private int spawnTime = 24 * 60 * 60;
    /// <summary>
    /// Seconds of lock after the chest appears: 14400, which is 4 hours.
    /// </summary>
    private int lockTime = 4 * 60 * 60;

    private TimerObject spawnTimer;
    private TimerObject lockTimer;
    private SpaceAndDiamondModel spaceAndDiamondModel;

    private TypeAdWarning typeAdWarning = TypeAdWarning.FreeChest;
    
    public void Init()
    {
        spawnTimer = TimeController.Instance.GetTimer(TypeTimer.FreeChestSpawnTimer);
        lockTimer = TimeController.Instance.GetTimer(TypeTimer.FreeChestLockTimer);
        
        spaceAndDiamondModel = ExperimentsSystem.GetExperimentData<SpaceAndDiamondModel>(ExperimentName.SpaceAndDiamond);
        // When the store may not show the chest, the method leaves early and does not change
        // whether the object is active.
        if (!spaceAndDiamondModel.CanShowInStore)
        {
            return;
        }
        
        if (spawnTimer == null || spawnTimer.IsDone)
        {
            gameObject.SetActive(true);
            
            // The lock is only started once the spawn wait is over, and never for the very first
            // chest, so a new player can claim it at once.
            if (!spaceAndDiamondModel.IsFirstChest && (lockTimer == null || lockTimer.IsDone))
            {
                // ChestReady marks that this spawn cycle's lock has already been started, so
                // calling Init again does not restart a lock that has already run out.
                if (!spaceAndDiamondModel.ChestReady)
                {
                    if (lockTimer == null)
                        lockTimer = TimeController.Instance.CreateTimer<TimerObject>(TypeTimer.FreeChestLockTimer, lockTime);
                    else
                        lockTimer.Restart(TimeController.Instance.GetCurrentTime());
                    spaceAndDiamondModel.ChestReady = true;
                }
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void TakeChest()
    {
        // Only the lock timer is checked here, not the spawn timer.
        if (lockTimer == null || lockTimer.IsDone)
        {
            var reward = GenerateReward();
            
            PlayerData.DataResources.AddMoney(reward.box, reward.type, fromShop: true);
            GuiController.Instance.OpenTakeFreeChestGoods(reward.box, reward.type);

            // Starting a fresh 24-hour spawn wait hides the chest until it ends; after that, the
            // next Init or Refresh starts the lock.
            if (spawnTimer == null)
                spawnTimer = TimeController.Instance.CreateTimer<TimerObject>(TypeTimer.FreeChestSpawnTimer, spawnTime);
            else
                spawnTimer.Restart(TimeController.Instance.GetCurrentTime());
            // Clearing ChestReady lets the next spawn cycle start its own lock. Clearing
            // IsFirstChest means every later chest goes through the lock.
            spaceAndDiamondModel.ChestReady = false;
            spaceAndDiamondModel.IsFirstChest = false;
        }
    }
    
    public void SkipTime()
    {
        // While an ad is already in progress, a second tap does nothing, so two videos cannot be
        // requested at once.
        if (PlayerData.IsRewardShowing)
        {
            return;
        }
        
        var cancelCallback = new Action(() =>
        {
            PlayerData.IsRewardShowing = false;
        });
        
        // On success, the lock is looked up again by its type, and its end time is moved 1800
        // seconds earlier. The ad is then recorded and the player data saved.
        var successCallback = new Action(() => 
        {
            var currentTime = TimeController.Instance.GetCurrentTime();
            
            var timer = TimeController.Instance.GetTimer(TypeTimer.FreeChestLockTimer);
            var timeReward = 30 * 60; // 30 minutes
            timer.TimeEnd -= timeReward;

            PlayerData.IsRewardShowing = false;
            PlayerData.DataStatistic.SetAdWarningAsShowed(typeAdWarning);
            PlayerData.DataVideoAds.CountShowedAd(typeAdWarning);
            PlayerData.Save();
        });
        
        var callback = new Action(() =>
        {
            PlayerData.IsRewardShowing = true;
            DordevelLocator.getPlugin().ShowRewardedVideoAd(
                successCallback, 
                cancelCallback
            );
        });

        
        // The first time, a warning popup is shown instead; its confirm button starts the video,
        // and its cancel button clears the in-progress flag.
        if (!PlayerData.DataStatistic.IsTypeAdWarningShowed(typeAdWarning))
        {
            GuiController.Instance
                .OpenAdsWarningPopup()
                .SetCallbacks(callback, cancelCallback);
            return;
        }
        
        callback?.Invoke();
    }

    private (double box, TypeMoney type) GenerateReward()
    {
        // The integer Random.Range leaves out its upper bound, so this gives 1 or 2, an even
        // chance of coins or diamonds.
        TypeMoney type = Random.Range(1, 3) == 1 ? TypeMoney.Coin : TypeMoney.Diamond;
        double box = 0;
        switch (type)
        {
            case TypeMoney.Coin:
                // take coins for 3-7 minutes
                box = Random.Range(180f, 420f) * PlayerData.DataResources.CoinsPerSecond;
                break;
            case TypeMoney.Diamond:
                // The integer range leaves out 6, so this pays 1 to 5 diamonds.
                box = Random.Range(1, 6);
                break;
        }

        return (box, type);
    }
    
    public void Refresh()
    {
        if (!spaceAndDiamondModel.CanShowInStore)
        {
            return;
        }
        
        if (spawnTimer == null || spawnTimer.IsDone)
        {
            gameObject.SetActive(true);
            
            // Same lock start as in Init, except that an existing lock is restarted with lockTime
            // as its duration.
            if (!spaceAndDiamondModel.IsFirstChest && (lockTimer == null || lockTimer.IsDone))
            {
                if (!spaceAndDiamondModel.ChestReady)
                {
                    if (lockTimer == null)
                        lockTimer = TimeController.Instance.CreateTimer<TimerObject>(TypeTimer.FreeChestLockTimer,
                            lockTime);
                    else
                        lockTimer.RestartWithNewDuration(TimeController.Instance.GetCurrentTime(), lockTime);
                    spaceAndDiamondModel.ChestReady = true;
                }
            }
        }
        else
        {
            gameObject.SetActive(false);
            // Once hidden, the panel layout below is not updated.
            return;
        }
        
        if (lockTimer == null || lockTimer.IsDone)
        {
            // Ready state: the timer panel is hidden, the take button and glow are shown, and the
            // title and button move to the higher layout positions.
            timerText.transform.parent.gameObject.SetActive(false);
            takeButton.SetActive(true);
            skipTimeButton.SetActive(false);
            
            glowBG.SetActive(true);

            titleRect.anchoredPosition = titleRect.anchoredPosition.SetY(39);
            takeButtonRect.anchoredPosition = takeButtonRect.anchoredPosition.SetY(92);
        }
        else
        {
            timerText.transform.parent.gameObject.SetActive(true);
            timerText.gameObject.SetActive(true);
            timerText.text = GameHelper.GetTimeStringLikeTimer(TimeController.Instance.GetTimeLeft(lockTimer), true, true);
            takeButton.SetActive(false);
            // The skip button only appears when a rewarded video is already loaded, so SkipTime is
            // not offered when it has no ad to play.
            skipTimeButton.SetActive(DordevelLocator.getPlugin().IsRewardedVideoLoaded);
            
            glowBG.SetActive(false);

            titleRect.anchoredPosition = titleRect.anchoredPosition.SetY(18);
            takeButtonRect.anchoredPosition = takeButtonRect.anchoredPosition.SetY(71);
        }
    }
}
