/*
 * Spider event offer popup whose base offer hooks are answered by the
 * SpiderEnemyOfferPurchasesController singleton, which owns the timer, stopping it, and the
 * purchase button's position and activity.
 */
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Managers;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Wrappers;
using Dordevel.Time_Management.Core;

using UnityEngine;
using UnityEngine.UI;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup
{
	public class SpiderEnemyOfferPopup : AbstractOfferPurchasePopup
	{
		[SerializeField] StoreElem storeElem;

		protected override TimerObject GetTimer()
		{
			return SpiderEnemyOfferPurchasesController.Instance.GetOfferTimer();
		}

		protected override void StopTimer()
		{
			SpiderEnemyOfferPurchasesController.Instance.StopOfferPurchase();
		}

		protected override Vector3 GetPositionPurchaseButton()
		{
			return SpiderEnemyOfferPurchasesController.Instance.GetOfferPurchaseButtonPosition;
		}

		protected override void SetPurchaseButtonAsActive()
		{
			SpiderEnemyOfferPurchasesController.Instance.SetActiveOfferPurchaseButton(true);
		}

		/// <summary>
		/// A bought offer is kept in the event's data, which hides the offer's tab and button.
		/// </summary>
		protected override void OnOfferBought()
		{
			GameEventSystem.GetGameEventDataAs<SpiderEnemyDataWrapper>(Core.TypeGameEvent.SpiderEnemy).IsBoughtOffer = true;
			base.OnOfferBought();
		}

		protected override string GetTimerString(TimeLeft timeLeft)
		{
			string timeString = GameHelper.GetTimeStringLikeClock(timeLeft, false);
			// With a store element assigned, the bare clock string is returned; otherwise it is
			// prefixed with TimerLabel and four spaces.
			if (storeElem != null)
			{
				return timeString;
			}

			return $"{TimerLabel}    {timeString}";
		}
	}
}
