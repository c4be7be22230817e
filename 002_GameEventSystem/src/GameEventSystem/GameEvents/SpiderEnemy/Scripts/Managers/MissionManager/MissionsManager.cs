/*
 * Tracks the one SpiderEnemy mission through a TimeController timer of type
 * SpiderEnemyEventMission: no timer means None, a running timer means InProgress, and a done timer
 * means IsDone. The constructor picks up any timer TimeController already holds and hooks
 * CheckMissionTimer to each update. CheckMissionTimer raises MissionStateChangedEvent when that
 * derived state differs from the last one seen. StartMission creates the timer, SkipTime and
 * SkipFullTime bring its end forward, and StopMission or CompliteMission destroy it. Dispose
 * unhooks the update handler.
 */
using System;
using GameEventSystem.Core;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Enums;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Managers.MissionManager;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Wrappers;
using UnityEngine;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Managers.MissionManager
{
    public class MissionsManager : IMissionManager, IDisposable
    {
        public event Action MissionStateChangedEvent;

        private TimerObject activeMissionTimer;

        /// <summary>
        /// Starts as None, so a timer restored in the constructor yields one change event on the
        /// first update.
        /// </summary>
        private TypeMissionState lastStateMission;

        private ISpiderEnemyStatiscticSetter statistics;

        public MissionsManager()
        {
            activeMissionTimer = TimeController.Instance.GetTimer(TypeTimer.SpiderEnemyEventMission);
            TimeController.Instance.OnUpdateEvent += CheckMissionTimer;
            statistics = GameEventSystem.GetGameEventDataAs<SpiderEnemyDataWrapper>(TypeGameEvent.SpiderEnemy).GetStatiscticDataSetter;
        }

        #region Public methods
        
        public TypeMissionState GetStateOfMission()
        {
            if (activeMissionTimer == null)
            {
                return TypeMissionState.None;
            }

            if (activeMissionTimer.IsDone)
            {
                return TypeMissionState.IsDone;
            }
            
            return TypeMissionState.InProgress;
        }

        /// <summary>
        /// End time minus current time: end 1000 and now 940 gives 60. Returns 0 when there is no
        /// timer or once it is done.
        /// </summary>
        public double GetLeftTimeMission()
        {
            if (activeMissionTimer == null)
            {
                return 0;
            }

            if (activeMissionTimer.IsDone)
            {
                return 0;
            }
            
            return activeMissionTimer.TimeEnd - TimeController.Instance.GetCurrentTime();
        }

        /// <summary>
        /// -1 means no timer. Unlike GetLeftTimeMission, a done timer still returns its end time.
        /// </summary>
        public double GetTimeEndOfActiveMission()
        {
            if (activeMissionTimer == null)
            {
                return -1;
            }

            return activeMissionTimer.TimeEnd;
        }
        
        /// <summary>
        /// Only an InProgress mission is skipped. Its end moves earlier by the balance skip time,
        /// and one watched video is counted.
        /// </summary>
        public void SkipTime()
        {
            if (GetStateOfMission() == TypeMissionState.None)
            {
                return;
            }

            if (GetStateOfMission() == TypeMissionState.IsDone)
            {
                return;
            }

            activeMissionTimer.TimeEnd -= Balance.GetMissionSkipTime();
            statistics.AddVAWatched();
            Debug.Log($"Skipped {Balance.GetMissionSkipTime()} sec. {GetLeftTimeMission()} sec left");
        }
        
        /// <summary>
        /// Does nothing while any timer exists, even a done one, so a finished mission must be
        /// completed or stopped first.
        /// </summary>
        public void StartMission()
        {
            if (activeMissionTimer != null)
            {
                return;
            }

            activeMissionTimer =
                TimeController.Instance.CreateTimer<TimerObject>(TypeTimer.SpiderEnemyEventMission, Balance.GetMissionTime());
            Debug.Log("Mission timer is started");
        }

        /// <summary>
        /// Unlike CompliteMission, this raises no event; the change to None is reported by
        /// CheckMissionTimer on the next update.
        /// </summary>
        public void StopMission()
        {
            if (activeMissionTimer == null)
            {
                return;
            }
            
            TimeController.Instance.DestroyTimer(activeMissionTimer);
            activeMissionTimer = null;
        }

        /// <summary>
        /// Fires the event right away rather than waiting for the next tick, so listeners see None
        /// at once, and only once.
        /// </summary>
        public void CompliteMission()
        {
            if (activeMissionTimer == null)
            {
                return;
            }
            
            TimeController.Instance.DestroyTimer(activeMissionTimer);
            activeMissionTimer = null;
            // Setting lastStateMission to None keeps CheckMissionTimer from raising a second event
            // for this change.
            lastStateMission = TypeMissionState.None;
            
            MissionStateChangedEvent?.Invoke();
        }

        public void SkipFullTime()
        {
            if (GetStateOfMission() == TypeMissionState.None)
            {
                return;
            }

            if (GetStateOfMission() == TypeMissionState.IsDone)
            {
                return;
            }

            // Moves the end to now and counts a diamond skip instead of a watched video.
            activeMissionTimer.TimeEnd = TimeController.Instance.GetCurrentTime();
            Debug.Log($"Skipped {Balance.GetMissionSkipTime()} sec. {GetLeftTimeMission()} sec left");
            
            statistics.AddDiamondSkipTimes();
        }

        #endregion

        #region Private methods

        private void CheckMissionTimer()
        {
            var stateMission = GetStateOfMission();
            // Events are raised on state transitions only, not on every update.
            if (lastStateMission == stateMission)
            {
                return;
            }
            else
            {
                lastStateMission = stateMission;
                switch (lastStateMission)
                {
                    case TypeMissionState.None:
                        Debug.Log("Mission isn't started");
                        break;
                    case TypeMissionState.InProgress:
                        Debug.Log("Mission is started");
                        break;
                    case TypeMissionState.IsDone:
                        Debug.Log("Mission is done");
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            
            MissionStateChangedEvent?.Invoke();
        }

        /// <summary>
        /// True whenever a timer exists, whether in progress or done.
        /// </summary>
        public bool IsMissionAvailable()
        {
            if (activeMissionTimer == null)
            {
                return false;
            }

            return true;
        }
        
        #endregion

        public void Dispose()
        {
            if (TimeController.Instance != null)
            {
                TimeController.Instance.OnUpdateEvent -= CheckMissionTimer;
            }

            // Drops all listeners, so no further state events reach them.
            MissionStateChangedEvent = null;
        }
    }
}
