/*
 * Start-of-planet popup that adds nothing to its scale-grow animation base.
 */
namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup
{
	public class SpiderEnemyFirstOpenEventPlanetPopup : ScaleGrowUpAnimationPopup
	{
	}
}
