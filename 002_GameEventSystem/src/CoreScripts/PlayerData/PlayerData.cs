using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace CoreScripts.PlayerData
{
    /// <summary>
    /// The player's saved state, kept in &lt;Application.persistentDataPath&gt;/PlayerData.json together
    /// with the events' data and the timers. Load reads it at the start (no file: a fresh player).
    /// </summary>
    public class PlayerData
    {
        public const string FileName = "PlayerData.json";

        private static PlayerSaveData data = new PlayerSaveData();
        private static bool saveRequested;

        public static bool IsRewardShowing { get; set; }

        /// <summary>Set in the save when the device was found rooted; it hides the events' offers.</summary>
        public static bool Root => data.Root;

        public static DataResourcesWrapper DataResources { get; private set; }
        public static DataStatisticWrapper DataStatistic { get; private set; }
        public static DataVideoAdsWrapper DataVideoAds { get; private set; }
        public static DataPlanetsWrapper DataPlanets { get; private set; }
        public static DataProgressWrapper DataProgress { get; private set; }
        public static LegacyPlayerProgressData PlayerProgressData => data.PlayerProgress;

        /// <summary>When the save that this start loaded was written (Unix seconds); -1 for a fresh player.</summary>
        public static double LastSaveTime { get; private set; }

        /// <summary>The events' own data, wrapped by GameEventSystem.</summary>
        public static GameEventsData Events => data.Events;

        internal static List<TimerObject> Timers => data.Timers;

        private static string FilePath => Path.Combine(Application.persistentDataPath, FileName);

        public static void Load()
        {
            data = File.Exists(FilePath) ? JsonUtility.FromJson<PlayerSaveData>(File.ReadAllText(FilePath)) : new PlayerSaveData();
            for (int i = 0; i < data.Timers.Count; i++)
            {
                Type timerClass = string.IsNullOrEmpty(data.Timers[i].TimerClass) ? null : Type.GetType(data.Timers[i].TimerClass);
                if (timerClass != null && timerClass != typeof(TimerObject))
                {
                    data.Timers[i] = (TimerObject)JsonUtility.FromJson(JsonUtility.ToJson(data.Timers[i]), timerClass);
                }
            }
            data.Statistic.Session++;
            LastSaveTime = data.LastSaveTime;
            DataStatistic?.RewardAdsAnalytics.Dispose();
            IsRewardShowing = false;
            saveRequested = false;
            DataPlanets = new DataPlanetsWrapper(data);
            DataResources = new DataResourcesWrapper(data.Resources);
            DataStatistic = new DataStatisticWrapper(data.Statistic, data.ShownAdWarnings);
            DataVideoAds = new DataVideoAdsWrapper(data.VideoAds);
            DataProgress = new DataProgressWrapper(data.CreatureCollection);
            ExperimentsSystemScripts.ExperimentsSystem.Init(data.Experiments);
        }

        /// <summary>Writes the save now when immediately is set, else at the end of the frame.</summary>
        public static void Save(bool immediately = false)
        {
            saveRequested = true;
            if (immediately)
            {
                WriteIfRequested();
            }
        }

        public static void WriteIfRequested()
        {
            if (!saveRequested)
            {
                return;
            }
            saveRequested = false;
            global::GameEventSystem.GameEventSystem.PrepareToSave();
            data.LastSaveTime = TimeController.Instance.GetCurrentTime();
            File.WriteAllText(FilePath, JsonUtility.ToJson(data, true));
        }
    }
}
