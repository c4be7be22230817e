/*
 * Counts the spider event's statistics and reads them back through two SpiderEnemyStatisticData
 * records held by reference, so every change lands in the objects the caller passed in.
 */
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Models;
using UnityEngine;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Wrappers
{
	/// <summary>
	/// Each count goes into the per-season record and the global one; the event data is stored but
	/// not read by any member here.
	/// </summary>
	public class SpiderEnemyStatisticDataWrapper : ISpiderEnemyStatiscticSetter, ISpiderEnemyStatiscticGetter
	{
		readonly SpiderEnemyStatisticData statisticData;
		readonly SpiderEnemyStatisticData statisticGlobalData;
		readonly SpiderEnemyDataWrapper eventData;

		/// <summary>
		/// Argument order matters: the second record becomes the per-season one and the third the
		/// global one, and swapping them swaps what every getter reports.
		/// </summary>
		public SpiderEnemyStatisticDataWrapper(SpiderEnemyDataWrapper eventData,
											   SpiderEnemyStatisticData statisticData,
											   SpiderEnemyStatisticData globalStatisticData)
		{
			this.statisticData = statisticData;
			this.statisticGlobalData = globalStatisticData;
			this.eventData = eventData;
		}

		/// <summary>
		/// Adds count as given to both records with no range check; a negative count lowers both.
		/// </summary>
		public void AddCreaturesSent(int count)
		{
			statisticData.CreaturesSent += count;
			statisticGlobalData.CreaturesSent += count;
		}

		/// <summary>
		/// This adder and the ones after it increment both records by exactly one.
		/// </summary>
		public void AddDiamondSkipTimes()
		{
			statisticData.DiamondSkipTimes++;
			statisticGlobalData.DiamondSkipTimes++;
		}

		public void AddMissionLaunches()
		{
			statisticData.MissionLaunches++;
			statisticGlobalData.MissionLaunches++;
		}

		public void AddStartedEvent()
		{
			statisticData.StartedEvent++;
			statisticGlobalData.StartedEvent++;
		}

		public void AddTimesFinishedEvent()
		{
			statisticData.TimesFinishedEvent++;
			statisticGlobalData.TimesFinishedEvent++;
		}

		public void AddVAWatched()
		{
			statisticData.VAWatched++;
			statisticGlobalData.VAWatched++;
		}

		/// <summary>
		/// With the allSeasons flag each getter returns the global count, else the per-season one.
		/// </summary>
		public int GetCreaturesSent(bool allSeasons)
		{
			return allSeasons ? statisticGlobalData.CreaturesSent : statisticData.CreaturesSent;
		}

		public int GetDiamondSkipTimes(bool allSeasons)
		{
			return allSeasons ? statisticGlobalData.DiamondSkipTimes : statisticData.DiamondSkipTimes;
		}

		public int GetMissionLaunches(bool allSeasons)
		{
			// If the per-season record is cleared between two seasons of 3 launches each while the
			// global one is not, GetMissionLaunches(true) gives 6 and GetMissionLaunches(false)
			// gives 3.
			return allSeasons ? statisticGlobalData.MissionLaunches : statisticData.MissionLaunches;
		}

		public int GetStartedEvent(bool allSeasons)
		{
			return allSeasons ? statisticGlobalData.StartedEvent : statisticData.StartedEvent;
		}

		public int GetTimesFinishedEvent(bool allSeasons)
		{
			return allSeasons ? statisticGlobalData.TimesFinishedEvent : statisticData.TimesFinishedEvent;
		}

		public int GetVAWatched(bool allSeasons)
		{
			return allSeasons ? statisticGlobalData.VAWatched : statisticData.VAWatched;
		}
	}
}
