/*
 * Decides when the SpiderEnemy purchase offer appears and shows the tab button that reopens it.
 * Init registers the first instance as Instance, sets up the tab and runs CheckOffer. Offer state
 * lives in a SpiderEnemyEventOfferPurchase timer, and while one exists the button reflects it.
 * With no timer, the controller waits for the mission to change to None with no popups open. After
 * a one-second delay it then creates the timer paused until season end, opens the offer popup and
 * plays a sound.
 */
using CoreScripts.PlayerData;
using DG.Tweening;
using GameEventSystem;
using GameEventSystem.Core;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Enums;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Managers.MissionManager;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Wrappers;
using UnityEngine;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Managers
{
    public class SpiderEnemyOfferPurchasesController : MonoBehaviour
    {
        /// <summary>
        /// Set only by the first Init; later instances leave it pointing at the earlier one.
        /// </summary>
        static SpiderEnemyOfferPurchasesController instance;
        
        public static SpiderEnemyOfferPurchasesController Instance
        {
            get { return instance; }
        }

        [SerializeField] private SoundName firstOpenOfferPurchaseSound;
        [SerializeField] private TabButtonSpript offerPurchaseTab;

        private SpiderEnemyDataWrapper spiderEnemyData;
        private SpiderEnemyEventController spiderEnemyEventController;
        private MissionsManager missionManager;
        
        public void Init(SpiderEnemyEventController spiderController)
        {
            if (instance == null)
            {
                instance = this;
            }

            this.spiderEnemyEventController = spiderController;
            
            offerPurchaseTab.Init();
            spiderEnemyData = GameEventSystem.GetGameEventDataAs<SpiderEnemyDataWrapper>(TypeGameEvent.SpiderEnemy);
            
            CheckOffer();
        }

        public void CheckOffer()
        {
            // While PlayerData.Root is true, the button is hidden and no offer check starts.
            if (PlayerData.Root)
            {
                SetActiveOfferPurchaseButton(false);

                return;
            }

            StartCheckOfferPurchase();
        }

        public void SetActiveOfferPurchaseButton(bool value)
        {
            if (value)
            {
                offerPurchaseTab.ShowButton();
            }
            else
            {
                offerPurchaseTab.HideButton();
            }
        }

        public Vector3 GetOfferPurchaseButtonPosition => offerPurchaseTab.transform.position;

        #region Private methods
        
        private void StartCheckOfferPurchase()
        {
            var timer = TimeController.Instance.GetTimer(TypeTimer.SpiderEnemyEventOfferPurchase);
            // An expired timer for an unbought offer is destroyed, which lets the mission path
            // below start a new one.
            if (!spiderEnemyData.IsBoughtOffer && timer != null && timer.IsDone)
            {
                TimeController.Instance.DestroyTimer(timer);
                timer = null;
            }
            if (timer != null)
            {
                // With a timer present, no new offer is scheduled. The button shows only while the
                // timer runs and the offer is unbought.
                SetActiveOfferPurchaseButton(!timer.IsDone && !spiderEnemyData.IsBoughtOffer);

                return;
            }

            // The cast requires a MissionsManager. The handler fires only on state changes, so an
            // idle mission waits until one completes or stops.
            missionManager = (MissionsManager) spiderEnemyEventController.GetMissionManager;
            missionManager.MissionStateChangedEvent += CheckOpenedPopupsForOffer;
        }

        
        
        #endregion

        private void CheckOpenedPopupsForOffer()
        {
            if (missionManager.GetStateOfMission() != TypeMissionState.None)
            {
                return;
            }

            // Unsubscribed at the first None, so later mission changes no longer trigger this
            // check.
            missionManager.MissionStateChangedEvent -= CheckOpenedPopupsForOffer;
            
            if (BasePopup.GetCountPopups == 0)
            {
                if (TimeController.Instance.GetTimer(TypeTimer.SpiderEnemyEventOfferPurchase) == null)
                {
                    StartOfferPurchase();
                }
            }
            else
            {
                BasePopup.NumberOfPopupsChangedEvent += ChangedNumberOfPopupsHandlerOffer;
            }
        }

        private void ChangedNumberOfPopupsHandlerOffer(int count)
        {
            // Unsubscribes first, so each popup-count change triggers one re-check.
            BasePopup.NumberOfPopupsChangedEvent -= ChangedNumberOfPopupsHandlerOffer;
            CheckOpenedPopupsForOffer();
        }

        #region Public methods
        
        public void StopOfferPurchase()
        {
            SetActiveOfferPurchaseButton(false);
            // GetOfferTimer returns the held timer without creating one, so a timer must exist
            // when this is called.
            GetOfferTimer().Stop(TimeController.Instance.GetCurrentTime());
            
            PlayerData.Save();
        }
        #endregion

        /// <summary>
        /// Create timer only
        /// </summary>
        private TimerObject CreateOfferTimer()
        {
            // Lasts from now to the actual season's end: end 5000 and now 4200 gives 800.
            double timeOffer = GameEventSystem.GetSeasonManager(TypeGameEvent.SpiderEnemy).GetActualSeason().EndDate
                               - TimeController.Instance.GetCurrentTime();
            
            var timer = TimeController.Instance.CreateTimer<TimerObject>(TypeTimer.SpiderEnemyEventOfferPurchase, timeOffer);
            
            return timer;
        }

        public TimerObject GetOfferTimer()
        {
            return TimeController.Instance.GetTimer(TypeTimer.SpiderEnemyEventOfferPurchase);
        }
        
        private void StartOfferPurchase()
        {
            // The delay ignores time scale. If a popup opened meanwhile, the offer is deferred
            // again through the popup-count handler.
            DOVirtual.DelayedCall(1f, (() =>
            {
                if (BasePopup.GetCountPopups == 0)
                {
                    // Paused at once, so the offer countdown does not run yet.
                    CreateOfferTimer().SetPause(true, TimeController.Instance.GetCurrentTime());
                    GuiController.Instance.OpenSpiderEnemyOfferPopup();
                    SoundController.Play2D(firstOpenOfferPurchaseSound);
                }
                else
                {
                    BasePopup.NumberOfPopupsChangedEvent += ChangedNumberOfPopupsHandlerOffer;
                }
            }), true);
        }
    }
}
