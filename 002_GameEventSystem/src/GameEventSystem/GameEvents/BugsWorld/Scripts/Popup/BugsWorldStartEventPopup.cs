/*
 * Switches the event start popup between its join and continue buttons. When it is opened as an
 * info popup, only the continue button shows; otherwise only the join button does.
 */
namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup
{
    using UnityEngine;

    public class BugsWorldStartEventPopup : ScaleGrowUpAnimationPopup
    {
        [SerializeField] private GameObject joinButton;
        [SerializeField] private GameObject continueButton;

        public void SetVisibleButtons(bool isInfoPopup)
        {
            joinButton.SetActive(!isInfoPopup);
            continueButton.SetActive(isInfoPopup);
        }
    }
}
