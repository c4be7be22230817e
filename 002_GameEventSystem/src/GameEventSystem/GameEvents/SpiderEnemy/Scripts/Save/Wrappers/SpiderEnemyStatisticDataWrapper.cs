using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Models;
using UnityEngine;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Wrappers
{
	/// <summary>
	/// Counts go into the per-season record only; the global record and the event data are stored
	/// but not read by any member here.
	/// </summary>
	public class SpiderEnemyStatisticDataWrapper : ISpiderEnemyStatiscticSetter, ISpiderEnemyStatiscticGetter
	{
		readonly SpiderEnemyStatisticData statisticData;
		readonly SpiderEnemyStatisticData statisticGlobalData;
		readonly SpiderEnemyDataWrapper eventData;

		public SpiderEnemyStatisticDataWrapper(SpiderEnemyDataWrapper eventData,
											   SpiderEnemyStatisticData statisticData,
											   SpiderEnemyStatisticData globalStatisticData)
		{
			this.statisticData = statisticData;
			this.statisticGlobalData = globalStatisticData;
			this.eventData = eventData;
		}

		public void AddCreaturesSent(int count)
		{
			// No check on count, so a negative value lowers the total.
			statisticData.CreaturesSent += count;
		}

		public void AddDiamondSkipTimes()
		{
			statisticData.DiamondSkipTimes++;
		}

		public void AddMissionLaunches()
		{
			statisticData.MissionLaunches++;
		}

		public void AddStartedEvent()
		{
			statisticData.StartedEvent++;
		}

		public void AddTimesFinishedEvent()
		{
			statisticData.TimesFinishedEvent++;
		}

		public void AddVAWatched()
		{
			statisticData.VAWatched++;
		}

		/// <summary>
		/// The allSeasons flag does not change the result; every getter returns the per-season
		/// count.
		/// </summary>
		public int GetCreaturesSent(bool allSeasons)
		{
			return statisticData.CreaturesSent;
		}

		public int GetDiamondSkipTimes(bool allSeasons)
		{
			return statisticData.DiamondSkipTimes;
		}

		public int GetMissionLaunches(bool allSeasons)
		{
			return statisticData.MissionLaunches;
		}

		public int GetStartedEvent(bool allSeasons)
		{
			return statisticData.StartedEvent;
		}

		public int GetTimesFinishedEvent(bool allSeasons)
		{
			return statisticData.TimesFinishedEvent;
		}

		public int GetVAWatched(bool allSeasons)
		{
			return statisticData.VAWatched;
		}
	}
}
