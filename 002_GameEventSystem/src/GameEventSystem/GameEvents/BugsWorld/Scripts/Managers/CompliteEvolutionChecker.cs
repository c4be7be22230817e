/*
 * Watches the event's item count. Once the planet's evolution is finished and exactly one bug is
 * counted for id 7, it records the remaining season time, pays a diamond bonus on the first
 * completion, and opens the end-of-event popup. Whenever evolution is finished it also hides the
 * amber panels and shows the finished panel and rebuild button.
 */
using CoreScripts.PlayerData;
using GameEventSystem.Core;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
using UnityEngine;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Managers
{
    public class CompliteEvolutionChecker : MonoBehaviour
    {
        [SerializeField]
        private GameObject amberValuePanel;
        [SerializeField]
        private GameObject amberPerSecondPanel;
        [SerializeField]
        private GameObject evolutionIsFinishedPanel;
        [SerializeField]
        private GameObject rebuildPlanetButton;
        private BugsWorldDataWrapper data;

        private void Awake()
        {
            data = GameEventSystem.GetGameEventDataAs<BugsWorldDataWrapper>(TypeGameEvent.BugsWorld);

            data.OnAmountGameItemsChangedEvent += CheckEvolution;

            RefreshUI();
        }

        private void CheckEvolution()
        {
            // 7 is also the id CheckForPairs refuses to merge further.
            if (data.IsEvolutionOnPlanetFinished() && data.GetCountBugs(7) == 1)
            {
                OpenEndEventPopup();
            }

            RefreshUI();
        }

        private void OpenEndEventPopup()
        {
            // The flag is set after the popup opens, so later item changes neither reopen it nor
            // pay again.
            if (data.IsShowCompliteEvolutionPopup)
                return;

            // Remaining time is the current season's end minus now.
            var time = TimeController.Instance.GetCurrentTime();
            time = GameEventSystem.GetSeasonManager(TypeGameEvent.BugsWorld).GetActualSeason().EndDate - time;
            data.GetStatiscticDataSetter.SetDwEventTimeAfterComplete(time);

            // The 10 diamonds are given only while the completion count is at most 1.
            if (data.GetTimesOfCompletion <= 1)
            {
                 PlayerData.DataResources.AddMoney(10, TypeMoney.Diamond, true);
            }

            GuiController.Instance.OpenBugsWorldEndEventPopup(data.GetTimesOfCompletion);
            data.IsShowCompliteEvolutionPopup = true;
        }

        private void RefreshUI()
        {
            var finished = data.IsEvolutionOnPlanetFinished();

            amberValuePanel.SetActive(!finished);
            amberPerSecondPanel.SetActive(!finished);
            evolutionIsFinishedPanel.SetActive(finished);
            rebuildPlanetButton.SetActive(finished);
        }

        private void OnDestroy()
        {
            // Without this the data object keeps a reference to this component after it is
            // destroyed.
            data.OnAmountGameItemsChangedEvent -= CheckEvolution;
            data = null;
        }
    }
}
