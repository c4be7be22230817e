/*
 * Previews the rocket before launch: a fill bar and tier dots from how many creatures are loaded,
 * plus damage and score computed from their ids. Launch starts the mission and closes the popup.
 */
using System;
using CoreScripts.PlayerData.SaveModels;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Managers.MissionManager;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Wrappers;
using UnityEngine;
using UnityEngine.UI;
using Dordevel;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup
{
	public class SpiderEnemySendRocketPopup : FallAnimationPopup
	{
		[SerializeField] Slider currentFillImage;
		[SerializeField] Text currentFillText;
		[SerializeField] Image[] tierDots;
		[SerializeField] Color[] dotColors;
		[SerializeField] Text damageText;
		[SerializeField] Text scoreText;

		protected override void Show()
		{
			base.Show();

			var eventData = GameEventSystem.GetGameEventDataAs<SpiderEnemyDataWrapper>(Core.TypeGameEvent.SpiderEnemy);
			int amount = eventData.GetAmountCreaturesInTheRocket();
			// The bar fills against a capacity of 10; for example, 7 creatures give 0.7 and 7/10.
			currentFillImage.value = amount / 10f;
			currentFillText.text = $"{amount}/10";

			int currentTier = 0;

			// Under 5 is tier 0, 5–9 is tier 1, and 10 or more is tier 2; dots up to that index
			// take the lit color dotColors[1].
			if (amount < 5)
			{
				currentTier = 0;
			}
			else if (amount < 10)
			{
				currentTier = 1;
			}
			else
			{
				currentTier = 2;
			}

			for (int i = 0; i < tierDots.Length; i++)
			{
				tierDots[i].color = i <= currentTier ? dotColors[1] : dotColors[0];
			}

			var creatures = eventData.GetCreaturesInTheRocket();

			int fuelCount = 0;
			int scoreCount = 0;

			foreach (var creature in creatures)
			{
				// Each creature adds 2 to the power of its id minus 12, so ids 12, 13 and 14 give
				// 1 + 2 + 4 = 7 damage and 77 score; an id below 12 yields a fraction that the
				// cast turns into 0.
				int levelsAbove12 = creature.Id - 12;
				fuelCount += (int)Math.Pow(2, levelsAbove12);
			}

			scoreCount = fuelCount * 11;

			damageText.text = fuelCount.ToString();
			scoreText.text = scoreCount.ToString();
		}

		public void Launch()
		{
			var eventData = GameEventSystem.GetGameEventDataAs<SpiderEnemyDataWrapper>(Core.TypeGameEvent.SpiderEnemy);
			var controller = GameEventSystem.GetGameEventControllerAs<SpiderEnemyEventController>(Core.TypeGameEvent.SpiderEnemy);
			var missionsManager = controller.GetMissionManager as MissionsManager;

			missionsManager.StartMission();
			Close();
		}
	}
}
