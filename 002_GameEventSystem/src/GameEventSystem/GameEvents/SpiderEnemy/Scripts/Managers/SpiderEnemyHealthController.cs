/*
 * Fills the SpiderEnemy health bar for the current season. Balance gives the health for the time
 * elapsed since the season started, and it is shown against a fixed maximum of 8000000. The season
 * is looked up on Refresh and retried until found, and OnEnable refreshes.
 */
using GameEventSystem.Core;
using GameEventSystem.Core.Data;
using UnityEngine;
using UnityEngine.UI;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Managers
{
    public class SpiderEnemyHealthController : MonoBehaviour
    {
        [SerializeField] private Slider enemyFillImage;
        [SerializeField] private Text enemyHealthText;

        private SeasonInfo seasonInfo;

        private void Initialize()
        {
            seasonInfo = GameEventSystem.GetSeasonManager(TypeGameEvent.SpiderEnemy)?.GetActualSeason();
        }

        public void Refresh()
        {
            if (seasonInfo == null)
            {
                Initialize();
            }

            if (seasonInfo == null)
            {
                return;
            }
            
            var healthPoints = Balance.GetEnemyHealthPoints(TimeController.Instance.GetCurrentTime() - seasonInfo.StartDate);
            enemyHealthText.text = $"{GameHelper.FormatPrice(healthPoints)} / {GameHelper.FormatPrice(8000000ul)}";
            // For example, 2000000 health fills the slider to 0.25.
            enemyFillImage.value = (float) (healthPoints / 8000000d);
        }

        private void OnEnable()
        {
            Refresh();
        }
    }
}
