/*
 * Adds nothing to ScaleGrowUpAnimationPopup; all behaviour comes from its base class.
 */
using UnityEngine;

namespace GameEventSystem.GameEvents.WorldOfRaptors.Scripts.Popup
{
    public class NoDataPopup : ScaleGrowUpAnimationPopup
    {
        public NoDataPopup()
        {
        }
    }
}
