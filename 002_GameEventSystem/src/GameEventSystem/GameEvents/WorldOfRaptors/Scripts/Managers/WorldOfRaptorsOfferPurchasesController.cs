/*
 * Decides when to offer the event's two timed purchases and shows or hides their tab buttons.
 * CheckOffers hides both buttons when PlayerData.Root is set; otherwise it loads the event data
 * and statistics, then runs one check per offer. Each check returns early outside its season
 * window, mirrors an existing timer into the button state, or else subscribes to an event-data
 * event. When that fires it waits until no popup is open, waits one more second, then creates a
 * paused timer, opens the offer popup and plays a sound. Stop methods hide the button, stop the
 * timer and save.
 */
using UnityEngine;
using DG.Tweening;
using CoreScripts.PlayerData;
using GameEventSystem.Core;
using WorldOfRaptorsDataWrapper = GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers.BugsWorldDataWrapper;
using WorldOfRaptorsStatisticDataWrapper = GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers.BugsWorldStatisticDataWrapper;
using GameEventSystem.GameEvents.WorldOfRaptors.Scripts.OfferPurchase;

namespace GameEventSystem.GameEvents.WorldOfRaptors.Scripts.Managers
{
    public class WorldOfRaptorsOfferPurchasesController : MonoBehaviour
    {        
        /// <summary>
        /// Null until Init runs on some controller; the offer tabs reach the controller through it.
        /// </summary>
        public static WorldOfRaptorsOfferPurchasesController Instance
        {
            get{
                return instance;
            }
        }
        private static WorldOfRaptorsOfferPurchasesController instance;
        [SerializeField]
        private SoundName firstOpenOfferPurchaseSound;
        [SerializeField]
        private TabButtonSpript offerFirstPurchaseTab;
        [SerializeField]
        private TabButtonSpript offerSecondPurchaseTab;


        /// <summary>
        /// Both wrappers are assigned only in CheckOffers, so the offer checks that read them
        /// depend on it running first.
        /// </summary>
        private WorldOfRaptorsStatisticDataWrapper worldOfRaptorsStatisticDataWrapper;
        private WorldOfRaptorsDataWrapper worldOfRaptorsData;

        public void Init()
        {
            // Only the first controller to call Init becomes Instance; later ones still init their
            // own tabs.
            if (instance == null)
            {
                instance = this;
            }

            offerFirstPurchaseTab.Init();
            offerSecondPurchaseTab.Init();   
        }

        public void CheckOffers(){
            if(PlayerData.Root){
                SetActiveFirstOfferPurchaseButton(false);
                SetActiveSecondOfferPurchaseButton(false);
                return;
            } else {
                worldOfRaptorsData = GameEventSystem.GetGameEventDataAs<WorldOfRaptorsDataWrapper>(TypeGameEvent.WorldOfRaptors);
                worldOfRaptorsStatisticDataWrapper = (WorldOfRaptorsStatisticDataWrapper)worldOfRaptorsData.GetStatiscticDataGetter;
                StartCheckFirstOfferPurchase();
                StartCheckSecondOfferPurchase();
            }
        }

        public void SetActiveFirstOfferPurchaseButton(bool value){
            if(value){
                offerFirstPurchaseTab.ShowButton();
            }
            else{
                offerFirstPurchaseTab.HideButton();
            }
        }

        public Vector3 GetFirstOfferPurchaseButtonPosition{
            get{
                return offerFirstPurchaseTab.transform.position;
            }
        }

        public void SetActiveSecondOfferPurchaseButton(bool value){
            if(value){
                offerSecondPurchaseTab.ShowButton();
            }
            else{
                offerSecondPurchaseTab.HideButton();
            }
        }

        public Vector3 GetSecondOfferPurchaseButtonPosition{
            get{
                return offerSecondPurchaseTab.transform.position;
            }
        }

        // First Offer Start
        private void StartCheckFirstOfferPurchase(){
            // Skips the first offer when fewer than 5 days (432000 seconds) remain: with 4 days
            // left, 345600 < 432000 and it returns, while exactly 5 days left proceeds.
            if(GameEventSystem.GetSeasonManager(TypeGameEvent.WorldOfRaptors).GetActualSeason().EndDate - TimeController.Instance.GetCurrentTime() < 60 * 60 * 24 * 5){
                return;
            }

            TimerObject firstOfferTimer = TimeController.Instance.GetTimer(TypeTimer.RaptorEventFirstOfferPurchase);
            if(firstOfferTimer != null){
                // With a timer already present, the button shows only while the timer is not done
                // and the offer has not been bought.
                SetActiveFirstOfferPurchaseButton(!firstOfferTimer.IsDone && !worldOfRaptorsStatisticDataWrapper.GetDwEventFirstOfferBuyStatus());
            }
            else{
                // With no timer yet the offer has not started, so it waits for an evolution event
                // instead.
                worldOfRaptorsData.OnNewEvolutionOfBugsEvent += NewRaptorsOpenedFirstOffer;
            }
        }

        private void NewRaptorsOpenedFirstOffer(int id){
            // Ids 0 and 1 keep the subscription; the first id of 2 or more unsubscribes, so this
            // trigger fires once.
            if(id < 2){
                return;
            }

            worldOfRaptorsData.OnNewEvolutionOfBugsEvent -= NewRaptorsOpenedFirstOffer;
            CheckOpenedPopupsForFirstOffer();
        }

        private void CheckOpenedPopupsForFirstOffer(){
            if(BasePopup.GetCountPopups == 0){
                // The timer may have been created while waiting, so it is checked again to avoid
                // starting the offer twice.
                if(TimeController.Instance.GetTimer(TypeTimer.RaptorEventFirstOfferPurchase) == null){
                    StartFirstOfferPurchase();
                }

            } else {
                // The handler unsubscribes on the next count change and reruns this check, so it
                // resubscribes each time popups are still open.
                BasePopup.NumberOfPopupsChangedEvent += ChangedNumberOfPopupsHandlerFirstOffer;
            }
        }

        private void ChangedNumberOfPopupsHandlerFirstOffer(int count){
            BasePopup.NumberOfPopupsChangedEvent -= ChangedNumberOfPopupsHandlerFirstOffer;
            CheckOpenedPopupsForFirstOffer();
        }

        private void StartFirstOfferPurchase(){
            DOVirtual.DelayedCall(1, delegate {
                // Popups may open during the one-second delay, so the count is checked again
                // before showing the offer.
                if(BasePopup.GetCountPopups == 0){
                    // The created timer lasts 259200 seconds (3 days) and starts paused at the
                    // current time.
                    CreateFirstOfferTimer().SetPause(true, TimeController.Instance.GetCurrentTime());
                    GuiController.Instance.OpenWorldOfRaptorsFirstOfferPopup();
                    SoundController.Play2D((string)firstOpenOfferPurchaseSound);
                }
                else{
                    BasePopup.NumberOfPopupsChangedEvent += ChangedNumberOfPopupsHandlerFirstOffer;
                }
            });
        }

        public void StopFirstOfferPurchase(){
            SetActiveFirstOfferPurchaseButton(false);
            GetFirstOfferTimer().Stop(TimeController.Instance.GetCurrentTime());
            PlayerData.Save(true);
        }

        private TimerObject CreateFirstOfferTimer(){
            return TimeController.Instance.CreateTimer<TimerObject>(TypeTimer.RaptorEventFirstOfferPurchase, 60 * 60 * 24 * 3);
        }

        public TimerObject GetFirstOfferTimer(){
            return TimeController.Instance.GetTimer(TypeTimer.RaptorEventFirstOfferPurchase); 
        }
        // First Offer End

        // Second Offer Start
        private void StartCheckSecondOfferPurchase(){
            // The second offer runs only when 2 days (172800 seconds) or less remain; with 3 days
            // left it returns here.
            if(GameEventSystem.GetSeasonManager(TypeGameEvent.WorldOfRaptors).GetActualSeason().EndDate - TimeController.Instance.GetCurrentTime() > 60 * 60 * 24 * 2){
                return;
            }

            TimerObject secondOfferTimer = TimeController.Instance.GetTimer(TypeTimer.RaptorEventSecondOfferPurchase);
            if(secondOfferTimer != null){
                SetActiveSecondOfferPurchaseButton(!secondOfferTimer.IsDone && !worldOfRaptorsStatisticDataWrapper.GetDwEventSecondOfferBuyStatus());
            }
            else{
                // Any amber removal starts the second offer; the handler ignores the removed
                // amount.
                worldOfRaptorsData.OnRemoveAmbersEvent += NewRaptorsOpenedSecondOffer;
            }
        }

        private void NewRaptorsOpenedSecondOffer(double value)
        {
            worldOfRaptorsData.OnRemoveAmbersEvent -= NewRaptorsOpenedSecondOffer;
            CheckOpenedPopupsForSecondOffer();
        }

        private void CheckOpenedPopupsForSecondOffer(){
            if(BasePopup.GetCountPopups == 0){
                if(TimeController.Instance.GetTimer(TypeTimer.RaptorEventSecondOfferPurchase) == null){
                    StartSecondOfferPurchase();
                }

            } else {
                BasePopup.NumberOfPopupsChangedEvent += ChangedNumberOfPopupsHandlerSecondOffer;
            }
        }

        private void ChangedNumberOfPopupsHandlerSecondOffer(int count){
            BasePopup.NumberOfPopupsChangedEvent -= ChangedNumberOfPopupsHandlerSecondOffer;
            CheckOpenedPopupsForSecondOffer();
        }

        private void StartSecondOfferPurchase(){
            DOVirtual.DelayedCall(1, delegate {
                if(BasePopup.GetCountPopups == 0){
                    // The 172800-second (2-day) timer starts paused, as for the first offer.
                    CreateSecondOfferTimer().SetPause(true, TimeController.Instance.GetCurrentTime());
                    GuiController.Instance.OpenWorldOfRaptorsSecondOfferPopup();
                    SoundController.Play2D((string)firstOpenOfferPurchaseSound);
                }
                else{
                    BasePopup.NumberOfPopupsChangedEvent += ChangedNumberOfPopupsHandlerSecondOffer;
                }
            });
        }

        /// <summary>
        /// Reached from the second offer tab's OnStopTimer; the player is saved right after the
        /// timer stops.
        /// </summary>
        public void StopSecondOfferPurchase(){
            SetActiveSecondOfferPurchaseButton(false);
            GetSecondOfferTimer().Stop(TimeController.Instance.GetCurrentTime());
            PlayerData.Save(true);
        }

        private TimerObject CreateSecondOfferTimer(){
            return TimeController.Instance.CreateTimer<TimerObject>(TypeTimer.RaptorEventSecondOfferPurchase, 60 * 60 * 24 * 2);
        }

        public TimerObject GetSecondOfferTimer(){
            return TimeController.Instance.GetTimer(TypeTimer.RaptorEventSecondOfferPurchase); 
        }
        // Second Offer End
    }
}
