/*
 * Asks the player to confirm rebuilding the BugsWorld planet. Init fills in the reward labels, and
 * PressYes tells the event controller to rebuild and then closes the popup.
 */
namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup
{
    using UnityEngine;
    using UnityEngine.UI;

    public class BugsWorldResetPlanetPopup : FallAnimationPopup
    {
        [SerializeField] private Text moneyRewardText;
        [SerializeField] private Text precentRewardText;

        protected override void Init()
        {
            base.Init();

            // This money label is a fixed string and does not read any balance value.
            moneyRewardText.text = "+1000";
            // The fraction is turned into a truncated whole percent; for example, 0.256 shows as
            // "+25%".
            precentRewardText.text = $"+{(int)(Balance.GetBonusPercentsAmbersForRestart*100)}%";
        }

        public void PressYes()
        {
            GameEventSystem.GetGameEventControllerAs<BugsWorldEventController>(Core.TypeGameEvent.BugsWorld).RebuildPlanet();
            Close();
        }
    }
}
