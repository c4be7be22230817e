/*
 * Defines the serializable tree that PlayerData writes as one JSON file: the root record and
 * several of its nested records. The field initialisers are what a fresh player gets when no file
 * exists.
 */
using System;
using System.Collections.Generic;
using CoreScripts.PlayerData.SaveModels;
using Enums;
using ExperimentsSystemScripts.Save;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Models;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Models;

namespace CoreScripts.PlayerData
{
    /// <summary>What PlayerData writes to PlayerData.json.</summary>
    [Serializable]
    public class PlayerSaveData
    {
        public bool Root;
        /// <summary>
        /// -1 marks a save never written; PlayerData copies it to LastSaveTime on load and
        /// overwrites it with the current time on each write.
        /// </summary>
        public double LastSaveTime = -1;
        public ResourcesData Resources = new ResourcesData();
        public PlayerStatisticData Statistic = new PlayerStatisticData();
        public List<TypeAdWarning> ShownAdWarnings = new List<TypeAdWarning>();
        public VideoAdsData VideoAds = new VideoAdsData();
        public int CurrentPlanet;
        /// <summary>
        /// A fresh save starts with one default planet, whose IdPlanet and IdCurrentRegion are 0
        /// and whose creature lists are empty.
        /// </summary>
        public List<PlanetSaveData> Planets = new List<PlanetSaveData> { new PlanetSaveData() };
        public List<CreatureCollectionItem> CreatureCollection = new List<CreatureCollectionItem>();
        public GameEventsData Events = new GameEventsData();
        public LegacyPlayerProgressData PlayerProgress = new LegacyPlayerProgressData();
        public ExperimentsData Experiments = new ExperimentsData();
        /// <summary>
        /// Entries come back from JSON as the base TimerObject; Load then re-reads each one as the
        /// type named by its TimerClass, if that type resolves.
        /// </summary>
        public List<TimerObject> Timers = new List<TimerObject>();
    }

    [Serializable]
    public class ResourcesData
    {
        public double Coins;
        public double Diamonds;
    }

    [Serializable]
    public class VideoAdsData
    {
        /// <summary>The day (Unix seconds / 86400) that Shown counts.</summary>
        public long Day;
        public List<TypeAdWarning> Shown = new List<TypeAdWarning>();
    }

    [Serializable]
    public class PlanetSaveData
    {
        public int IdPlanet;
        public int IdCurrentRegion;
        public TypeRace ActualRace;
        public List<CreatureItem> Creatures = new List<CreatureItem>();
        public List<CreatureItem> OpenedCreatures = new List<CreatureItem>();
    }

    /// <summary>The events' own save data.</summary>
    [Serializable]
    public class GameEventsData
    {
        public BugsWorldData BugsWorld = new BugsWorldData();
        public SpiderEnemyData SpiderEnemy = new SpiderEnemyData();
    }
}
