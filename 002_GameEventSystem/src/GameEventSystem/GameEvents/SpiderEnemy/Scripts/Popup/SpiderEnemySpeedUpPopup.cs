/*
 * Lets the player shorten a running spider mission, either by paying 10 diamonds to finish it or
 * by watching a rewarded ad to skip time. Show looks up the MissionsManager. Each physics step
 * then refreshes the timer and closes the popup once the mission is no longer in progress.
 */
using Enums;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Enums;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Managers.MissionManager;
using System;
using UnityEngine;
using UnityEngine.UI;
using Dordevel;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup
{
    public class SpiderEnemySpeedUpPopup : FallAnimationPopup
    {
        [SerializeField] Text timerText;

        private MissionsManager missionManager;

        TypeAdWarning adType = TypeAdWarning.SpiderEventMission;

        protected override void Show()
        {
            base.Show();
            var eventController = GameEventSystem.GetGameEventControllerAs<SpiderEnemyEventController>(Core.TypeGameEvent.SpiderEnemy);
            missionManager = eventController.GetMissionManager as MissionsManager;
        }

        private void FixedUpdate()
        {
            // Steps that run before Show are skipped.
            if (missionManager == null)
            {
                return;
            }

            timerText.text = GameHelper.GetTimeStringLikeTimer(missionManager.GetLeftTimeMission(), true, true);

            if (missionManager.GetStateOfMission() != TypeMissionState.InProgress)
            {
                Close();
            }
        }

        public void FinishMission()
        {
            // Time is skipped before the diamonds are removed; without enough diamonds, the popup
            // closes and the no-diamonds popup opens instead.
            if (CoreScripts.PlayerData.PlayerData.DataResources.IsEnoughtMoneyForRemove(10, TypeMoney.Diamond))
            {
                missionManager.SkipFullTime();
                CoreScripts.PlayerData.PlayerData.DataResources.RemoveMoney(10, TypeMoney.Diamond, true, false);
                Close();
            }
            else
            {
                Close();
                GuiController.Instance.OpenNoDiamondsPopup();
            }
        }

        public void Skip30Seconds()
        {
            // Returns silently when no rewarded video is ready or another reward video is already
            // showing.
            if (!DordevelLocator.getPlugin().IsRewardedVideoLoaded)
            {
                return;
            }

            if (CoreScripts.PlayerData.PlayerData.IsRewardShowing)
            {
                return;
            }

            // ShowCallback sets IsRewardShowing and both callbacks clear it, so only one reward
            // video runs at a time.
            Action cancelCallback = delegate ()
            {
                CoreScripts.PlayerData.PlayerData.IsRewardShowing = false;
                Debug.Log("ADS: Reward video is canceled");
            };

            Action successCallback = delegate ()
            {
                missionManager.SkipTime();
                CoreScripts.PlayerData.PlayerData.IsRewardShowing = false;

                // Closes once the skip leaves no time; otherwise the popup stays open for more
                // skips.
                if(missionManager.GetLeftTimeMission() == 0)
                {
                    Close();
                }
                // A watched ad marks the warning as seen, is counted for this ad type, and is
                // saved at once.
                CoreScripts.PlayerData.PlayerData.DataStatistic.SetAdWarningAsShowed(adType);
                CoreScripts.PlayerData.PlayerData.DataVideoAds.CountShowedAd(adType);
                CoreScripts.PlayerData.PlayerData.Save(true);

                Debug.Log("ADS: Reward video is wathced");
            };

            Action ShowCallback = delegate ()
            {
                CoreScripts.PlayerData.PlayerData.IsRewardShowing = true;
                DordevelLocator.getPlugin().ShowRewardedVideoAd(successCallback, cancelCallback);
            };

            // Order matters: a locked ad type opens the locked popup, a first use shows the
            // warning popup with the same callbacks, and only otherwise does the video start
            // directly.
            if (!CoreScripts.PlayerData.PlayerData.DataVideoAds.IsAdAvailable(adType))
            {
                GuiController.Instance.OpenAdsLockedPopup(adType);
                return;
            }

            if (!CoreScripts.PlayerData.PlayerData.DataStatistic.IsTypeAdWarningShowed(adType))
            {
                GuiController.Instance.OpenAdsWarningPopup().SetCallbacks(ShowCallback, cancelCallback);
                return;
            }

            ShowCallback.Invoke();
        }
    }
}
