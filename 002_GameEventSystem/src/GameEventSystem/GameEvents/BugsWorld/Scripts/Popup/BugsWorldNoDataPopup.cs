/*
 * Declares a scale-grow popup that adds nothing to its base class.
 */
namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup
{

    public class BugsWorldNoDataPopup : ScaleGrowUpAnimationPopup
    {
    }
}
