/*
 * Shows a chest sprite that flies across the screen from time to time and opens a reward popup
 * when it is tapped or dragged. Start hides all the visuals and sets up the gating: on sessions
 * after the first the chest can appear after a 25-second delay, and on a first session it waits
 * until CanUseChest sees enough creatures. FixedUpdate checks that a rewarded video is loaded,
 * that the experiment is active and that the shared cooldown timer is done, then calls
 * RunAnimation and schedules the next flight three to five minutes later. RestartTimer hides
 * everything, kills the tweens and parks the chest at the left position. It runs when the flight
 * ends, when the chest is opened, and when a region change ends during a flight.
 */
using System;
using CoreScripts.PlayerData;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace GuiScripts.Experimental
{
    public class VAChestGameObject : MonoBehaviour, IPointerClickHandler, IBeginDragHandler
    {
        [SerializeField] private SoundName openStoreBoxSound;
        [SerializeField] private SpriteRenderer renderer;
        [SerializeField] private float positionRightX;
        [SerializeField] private float positionLeftX;
        [SerializeField] private float positionRightY;
        [SerializeField] private float positionLeftY;
        [SerializeField] private Transform engineFire;
        [SerializeField] private Transform blickObject;
        [SerializeField] private SpriteRenderer rendererEngineFire;
        [SerializeField] private GameObject gameBlickObject;
        [SerializeField] private GameObject diamondsShine;

        [Header("For blick animation")]
        [SerializeField] private Vector2 fromPosition;
        [SerializeField] private Vector2 toPosition;
        [SerializeField] private float timeMove;
        [SerializeField] private float timePause;
        /// <summary>
        /// Time of the last flight start or reset, read from TimeController and compared against
        /// delayTime in FixedUpdate.
        /// </summary>
        private double lastTime;
        /// <summary>
        /// Seconds to wait after lastTime before the next flight. On a first session it is never
        /// set, so it stays zero and the chest can fly as soon as readyToUse turns true.
        /// </summary>
        private float delayTime;
        private bool isActiveChest;
        /// <summary>
        /// Current shine tween. Null means no shine loop is running, which StartGlaring checks so
        /// it never starts a second loop.
        /// </summary>
        private DG.Tweening.Tweener glaringTween;
        private bool readyToUse;
        public static VAChestGameObject Instance { get; private set; }
        public bool IsActiveChest => isActiveChest;

        private void Start()
        {
            Instance = this;
            renderer.enabled = false;
            gameBlickObject.SetActive(false);
            rendererEngineFire.enabled = false;
            diamondsShine.SetActive(false);
            lastTime = TimeController.Instance.GetCurrentTime();
            // This subscription lets a region change cancel a flight that is in progress.
            GuiController.Instance.EndChangeRegionEvent += CancelAnimatedChest;

            if (PlayerData.DataStatistic.GetNowSession() > 1)
            {
                readyToUse = true;
                delayTime = 25f;
            }
            else
            {
                readyToUse = false;
                // On a first session, unlocking waits for a merge that leaves the required
                // creatures on the current planet.
                CatController.CatsMergedEvent += CanUseChest;
            }
        }

        private void CancelAnimatedChest()
        {
            // Reacts only while the chest is visible, that is, during a flight.
            if (!renderer.enabled) return;

            RestartTimer();
        }

        private void RestartTimer()
        {
            isActiveChest = false;
            // Stops the looping flame scale and both move tweens, so the old tweens no longer move
            // the chest once it is parked.
            engineFire.DOKill();
            transform.DOKill();
            lastTime = TimeController.Instance.GetCurrentTime();
            // Parks the chest at the left start point, from which RunAnimation moves it.
            transform.localPosition = transform.localPosition.SetX(positionLeftX);
            transform.localPosition = transform.localPosition.SetY(positionLeftY);
            renderer.enabled = false;
            gameBlickObject.SetActive(false);
            rendererEngineFire.enabled = false;
            diamondsShine.SetActive(false);
            StopGlaring();
        }

        private void RunAnimation()
        {
            isActiveChest = true;
            engineFire.DOKill();
            transform.DOKill();
            lastTime = TimeController.Instance.GetCurrentTime();
            // X moves linearly while Y eases in and out over the same 20 seconds, which gives a
            // curved path. When the Y tween completes, RestartTimer ends the flight.
            transform
                .DOLocalMoveX(positionRightX, 20f)
                .SetEase(Ease.Linear);
            transform
                .DOLocalMoveY(positionRightY, 20f)
                .SetEase(Ease.InOutQuad)
                .OnComplete(() =>
                {
                    RestartTimer();
                });
            renderer.enabled = true;
            gameBlickObject.SetActive(true);
            rendererEngineFire.enabled = true;
            diamondsShine.SetActive(true);
            // The flame scales Y to 0.4 and back each second, and this loop runs until DOKill
            // stops it.
            engineFire
                .DOScaleY(0.4f, 1f)
                .SetLoops(-1, LoopType.Yoyo)
                .SetEase(Ease.OutCubic);
            StartGlaring();
        }

        private void FixedUpdate()
        {
            // All three checks must pass before the cooldown timer is read.
            if (!Dordevel.DordevelLocator.getPlugin().IsRewardedVideoLoaded) return;
            if(!RewardAdsHelper.IsExperimentActive()) return;
            if (!readyToUse) return;

            var timer = TimeController.Instance.GetTimer(TypeTimer.UpgradeCreatureAndChestDelay);
            // An unfinished UpgradeCreatureAndChestDelay timer blocks the flight, and a missing
            // timer counts as done.
            if (timer != null && !timer.IsDone) return;
            var time = TimeController.Instance.GetCurrentTime();
            if (time - lastTime > delayTime)
            {
                RunAnimation();
                lastTime = time;
                // The next gap is 180 to 300 seconds. For example, a roll of 4.2 gives 252 s.
                delayTime = UnityEngine.Random.Range(3f, 5f) * 60f;
                TimeController.Instance.DestroyTimer(timer);
                // Replaces the timer with a fresh one of 60, so this timer type stays unfinished
                // for a while after each flight starts.
                TimeController.Instance.CreateTimer<TimerObject>(TypeTimer.UpgradeCreatureAndChestDelay, 60);
            }
        }
        
        /// <summary>
        /// Opens the popup and resets the chest. The next flight then waits a full delayTime
        /// counted from now.
        /// </summary>
        public void Open()
        {
            GuiController.Instance.OpenVAChestPopup();
            RestartTimer();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            SoundController.Play2D(openStoreBoxSound);
            Open();
        }

        /// <summary>
        /// Starting a drag on the chest opens it the same way a click does.
        /// </summary>
        public void OnBeginDrag(PointerEventData eventData)
        {
            SoundController.Play2D(openStoreBoxSound);
            Open();
        }
        
        public void StartGlaring()
        {
            // The loop keeps itself alive by calling StartGlaring again from OnComplete.
            if (glaringTween != null) return;
            blickObject.localPosition = fromPosition;
            // Each pass waits timePause, slides from fromPosition to toPosition in timeMove
            // seconds, then jumps back and repeats.
            glaringTween = blickObject.DOLocalMove(toPosition, timeMove)
                .SetDelay(timePause)
                .OnComplete(() =>
                {
                    // The field must be cleared first, or the call below would return at the null
                    // check.
                    glaringTween = null;
                    StartGlaring(); // Restart the tween
                });
        }

        public void StopGlaring()
        {
            if (glaringTween == null || !glaringTween.IsActive()) return;
            glaringTween.Kill();
            glaringTween = null;
            // Puts the shine back at its start point for the next StartGlaring.
            blickObject.localPosition = fromPosition;
        }
        
        private void CanUseChest(int value)
        {
            // && binds tighter than ||, so this unlocks with at least one creature of id 4 and one
            // of id 3, or with at least two of id 4. The event value is not used.
            if (PlayerData.DataPlanets.GetCurrentPlanet.PlanetResourceData.GetCountCreaturesById(4) >= 1 &&
                PlayerData.DataPlanets.GetCurrentPlanet.PlanetResourceData.GetCountCreaturesById(3) >= 1 ||
                PlayerData.DataPlanets.GetCurrentPlanet.PlanetResourceData.GetCountCreaturesById(4) >= 2)
            {
                // Unsubscribes so the check stops running once the chest is unlocked.
                CatController.CatsMergedEvent -= CanUseChest;
                readyToUse = true;
            }
        }
    }
}
