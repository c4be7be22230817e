/*
 * Controls two purchase offers in the bugs event: their tab buttons, when their popups open, and
 * their timers in TimeController. After Init, CheckOffers loads the event data wrapper and runs a
 * check for each offer. The first offer is considered while at least 432000 remain between the
 * season EndDate and the current time. The second offer is considered while at most 172800 remain.
 * Each check either restores the button from an existing timer or subscribes to an event data
 * trigger. It then waits until no popups are open, waits another second, creates a paused timer
 * and opens the offer popup.
 */
using DG.Tweening;
using GameEventSystem.Core;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
using UnityEngine;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Managers
{
    public class BugsWorldOfferPurchasesController : MonoBehaviour
    {
        /// <summary>
        /// Only the first component that calls Init is stored here, and a later Init call on
        /// another component does not replace it.
        /// </summary>
        private static BugsWorldOfferPurchasesController instance;
        [SerializeField]
        private SoundName firstOpenOfferPurchaseSound;
        [SerializeField]
        private TabButtonSpript offerFirstPurchaseTab;
        [SerializeField]
        private TabButtonSpript offerSecondPurchaseTab;

        private BugsWorldStatisticDataWrapper bugsWorldStatisticDataWrapper;
        private BugsWorldDataWrapper bugsWorldData;

        public static BugsWorldOfferPurchasesController Instance => instance;

        /// <summary>
        /// Initializes both tab buttons. Instance is assigned only if it is still null.
        /// </summary>
        public void Init()
        {
            if (instance == null)
            {
                instance = this;
            }

            offerFirstPurchaseTab.Init();
            offerSecondPurchaseTab.Init();
        }

        public void CheckOffers()
        {
            // When Root is set, both buttons are hidden and no offer check or subscription
            // happens. The wrapper fields also stay unassigned.
            if (CoreScripts.PlayerData.PlayerData.Root)
            {
                SetActiveFirstOfferPurchaseButton(false);
                SetActiveSecondOfferPurchaseButton(false);
                return;
            }
            // The two wrapper fields are assigned here, before the Start checks that read them.
            bugsWorldData = GameEventSystem.GetGameEventDataAs<BugsWorldDataWrapper>(TypeGameEvent.BugsWorld);
            bugsWorldStatisticDataWrapper = (BugsWorldStatisticDataWrapper)bugsWorldData.GetStatiscticDataGetter;
            StartCheckFirstOfferPurchase();
            StartCheckSecondOfferPurchase();
        }

        public void SetActiveFirstOfferPurchaseButton(bool value)
        {
            if (value)
            {
                offerFirstPurchaseTab.ShowButton();
                return;
            }

            offerFirstPurchaseTab.HideButton();
        }

        public Vector3 GetFirstOfferPurchaseButtonPosition => offerFirstPurchaseTab.transform.position;

        public void SetActiveSecondOfferPurchaseButton(bool value)
        {
            if (value)
            {
                offerSecondPurchaseTab.ShowButton();
                return;
            }

            offerSecondPurchaseTab.HideButton();
        }

        public Vector3 GetSecondOfferPurchaseButtonPosition => offerSecondPurchaseTab.transform.position;

        #region FirstOfferPurchases

        private void StartCheckFirstOfferPurchase()
        {
            // If less than 432000 remain before the season EndDate, the first offer is skipped
            // entirely.
            if (GameEventSystem.GetSeasonManager(TypeGameEvent.BugsWorld).GetActualSeason().EndDate - TimeController.Instance.GetCurrentTime() < 432000)
                return;
            TimerObject timer = TimeController.Instance.GetTimer(TypeTimer.BugEventFirstOfferPurchase);

            // An existing timer means the offer already started. The button shows only while the
            // timer is not done and the statistics do not record the first offer as bought.
            if (timer != null)
            {
                SetActiveFirstOfferPurchaseButton(!timer.IsDone && !bugsWorldStatisticDataWrapper.GetDwEventFirstOfferBuyStatus());
                return;
            }

            // No timer exists yet, so the offer waits for a new bug evolution.
            bugsWorldData.OnNewEvolutionOfBugsEvent += NewBugsOpenedFirstOffer;
        }

        private void NewBugsOpenedFirstOffer(int id)
        {
            // Ids 0 and 1 leave the handler subscribed. The first id of 2 or more unsubscribes it,
            // so the offer triggers once.
            if (id < 2)
            {
                return;
            }
            bugsWorldData.OnNewEvolutionOfBugsEvent -= NewBugsOpenedFirstOffer;

            CheckOpenedPopupsForFirstOffer();
        }

        private void CheckOpenedPopupsForFirstOffer()
        {
            // The null timer check keeps a second timer from being created. While popups are open,
            // the handler waits for a change in the popup count and then rechecks. It repeats this
            // until the count reaches zero.
            if (BasePopup.GetCountPopups == 0)
            {
                if (TimeController.Instance.GetTimer(TypeTimer.BugEventFirstOfferPurchase) == null)
                {
                    StartFirstOfferPurchase();
                }
            }
            else
            {
                BasePopup.NumberOfPopupsChangedEvent += ChangedNumberOfPopupsHandlerFirstOffer;
            }
        }

        private void ChangedNumberOfPopupsHandlerFirstOffer(int count)
        {
            // The handler unsubscribes before rechecking, so each wait adds exactly one
            // subscription.
            BasePopup.NumberOfPopupsChangedEvent -= ChangedNumberOfPopupsHandlerFirstOffer;
            CheckOpenedPopupsForFirstOffer();
        }

        private void StartFirstOfferPurchase()
        {
            // The popup count is checked again after the one-second delay, because a popup may
            // have opened during the delay. If one has, the offer goes back to waiting for the
            // count to change.
            DOVirtual.DelayedCall(1f, () =>
            {
                if (BasePopup.GetCountPopups == 0)
                {
                    // The timer is created and immediately paused at the current time.
                    CreateFirstOfferTimer().SetPause(true, TimeController.Instance.GetCurrentTime());
                    GuiController.Instance.OpenBugsWorldFirstOfferPopup();
                    SoundController.Play2D(firstOpenOfferPurchaseSound);
                }
                else
                {
                    BasePopup.NumberOfPopupsChangedEvent += ChangedNumberOfPopupsHandlerFirstOffer;
                }
            });
        }

        /// <summary>
        /// Hides the button, stops the first offer timer at the current time and forces a save of
        /// player data.
        /// </summary>
        public void StopFirstOfferPurchase()
        {
            SetActiveFirstOfferPurchaseButton(false);
            GetFirstOfferTimer().Stop(TimeController.Instance.GetCurrentTime());
            CoreScripts.PlayerData.PlayerData.Save(true);
        }

        private TimerObject CreateFirstOfferTimer()
        {
            return TimeController.Instance.CreateTimer<TimerObject>(TypeTimer.BugEventFirstOfferPurchase, 259200);
        }

        public TimerObject GetFirstOfferTimer()
        {
            return TimeController.Instance.GetTimer(TypeTimer.BugEventFirstOfferPurchase);
        }

        #endregion



        #region SecondOfferPurchases

        private void StartCheckSecondOfferPurchase()
        {
            // If more than 172800 remain before the season EndDate, the second offer is skipped.
            if (GameEventSystem.GetSeasonManager(TypeGameEvent.BugsWorld).GetActualSeason().EndDate - TimeController.Instance.GetCurrentTime() > 172800)
                return;
            TimerObject timer = TimeController.Instance.GetTimer(TypeTimer.BugEventSecondOfferPurchase);

            if (timer != null)
            {
                // The button shows only while the existing timer is not done and the second offer
                // is not recorded as bought.
                SetActiveSecondOfferPurchaseButton(!timer.IsDone && !bugsWorldStatisticDataWrapper.GetDwEventSecondOfferBuyStatus());
                return;
            }

            // Any amber removal triggers the second offer. The removed amount is ignored, and the
            // handler unsubscribes on the first call.
            bugsWorldData.OnRemoveAmbersEvent += NewBugsOpenedSecondOffer;
        }

        private void NewBugsOpenedSecondOffer(double value)
        {
            bugsWorldData.OnRemoveAmbersEvent -= NewBugsOpenedSecondOffer;

            CheckOpenedPopupsForSecondOffer();
        }

        private void CheckOpenedPopupsForSecondOffer()
        {
            if (BasePopup.GetCountPopups == 0)
            {
                if (TimeController.Instance.GetTimer(TypeTimer.BugEventSecondOfferPurchase) == null)
                {
                    StartSecondOfferPurchase();
                }
            }
            else
            {
                BasePopup.NumberOfPopupsChangedEvent += ChangedNumberOfPopupsHandlerSecondOffer;
            }
        }

        private void ChangedNumberOfPopupsHandlerSecondOffer(int count)
        {
            BasePopup.NumberOfPopupsChangedEvent -= ChangedNumberOfPopupsHandlerSecondOffer;
            CheckOpenedPopupsForSecondOffer();
        }

        private void StartSecondOfferPurchase()
        {
            // This follows the same delayed recheck as the first offer: it creates a paused timer
            // and opens the second popup, or waits again if a popup is open.
            DOVirtual.DelayedCall(1f, () =>
            {
                if (BasePopup.GetCountPopups == 0)
                {
                    CreateSecondOfferTimer().SetPause(true, TimeController.Instance.GetCurrentTime());
                    GuiController.Instance.OpenBugsWorldSecondOfferPopup();
                    SoundController.Play2D(firstOpenOfferPurchaseSound);
                }
                else
                {
                    BasePopup.NumberOfPopupsChangedEvent += ChangedNumberOfPopupsHandlerSecondOffer;
                }
            });
        }

        /// <summary>
        /// Hides the second button, stops its timer at the current time and forces a save.
        /// </summary>
        public void StopSecondOfferPurchase()
        {
            SetActiveSecondOfferPurchaseButton(false);
            GetSecondOfferTimer().Stop(TimeController.Instance.GetCurrentTime());
            CoreScripts.PlayerData.PlayerData.Save(true);
        }

        private TimerObject CreateSecondOfferTimer()
        {
            return TimeController.Instance.CreateTimer<TimerObject>(TypeTimer.BugEventSecondOfferPurchase, 172800);
        }

        public TimerObject GetSecondOfferTimer()
        {
            return TimeController.Instance.GetTimer(TypeTimer.BugEventSecondOfferPurchase);
        }

        #endregion
    }
}
