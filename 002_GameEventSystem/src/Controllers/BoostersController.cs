/*
 * Keeps one timer per booster type and hands it to that type's indicator. The order does not
 * matter: a booster started before its indicator is registered still reaches it, because
 * AddBoosterIndicator looks up the running timer. Update checks each timer against the current
 * time every frame. It ends a due timer by marking it done, dropping it and raising
 * OnBoosterFinished, so a later StartBooster of that type begins a fresh timer.
 */
using System;
using System.Collections.Generic;
using Enums;
using GuiScripts.Boosters;
using UnityEngine;

namespace Controllers
{
    /// <summary>
    /// Runs the boosters' timers and hands each running one to its indicator; a booster that ends is
    /// announced by OnBoosterFinished.
    /// </summary>
    public class BoostersController : MonoBehaviour
    {
        private readonly Dictionary<TypeBooster, BoosterIndicator> indicators = new Dictionary<TypeBooster, BoosterIndicator>();
        private readonly Dictionary<TypeBooster, BoosterTimer> timers = new Dictionary<TypeBooster, BoosterTimer>();

        public static BoostersController Instance { get; private set; }

        public static event Action<TypeBooster> OnBoosterFinished;

        private void Awake()
        {
            Instance = this;
        }

        public void AddBoosterIndicator(TypeBooster type, BoosterIndicator indicator)
        {
            // A second indicator for the same type replaces the first, and only the newest one
            // gets later timers.
            indicators[type] = indicator;
            if (timers.TryGetValue(type, out BoosterTimer timer))
            {
                indicator.SetTimer(timer);
            }
        }

        /// <summary>Starts a booster for the given seconds, or adds them to the running one, and marks its indicator.</summary>
        public void StartBooster(TypeBooster type, double duration)
        {
            // A running booster is extended rather than restarted: one ending at 1000 that gets 60
            // more seconds now ends at 1060, and its indicator keeps the same timer object.
            if (timers.TryGetValue(type, out BoosterTimer timer))
            {
                timer.TimeEnd += duration;
            }
            else
            {
                timer = new BoosterTimer { BoosterType = type, TimeEnd = TimeController.Instance.GetCurrentTime() + duration };
                timers[type] = timer;
            }
            if (indicators.TryGetValue(type, out BoosterIndicator indicator))
            {
                indicator.SetTimer(timer);
                indicator.SetAsImportant(true);
            }
        }

        private void Update()
        {
            double now = TimeController.Instance.GetCurrentTime();
            // The values are copied first because removing entries from a dictionary while
            // enumerating it would throw.
            foreach (BoosterTimer timer in new List<BoosterTimer>(timers.Values))
            {
                if (now >= timer.TimeEnd)
                {
                    // IsDone is set before removal so that anything still holding this timer, such
                    // as an indicator, sees that it has finished.
                    timer.IsDone = true;
                    timers.Remove(timer.BoosterType);
                    OnBoosterFinished?.Invoke(timer.BoosterType);
                }
            }
        }
    }
}
