/*
 * Pauses the attached ConversionButton on every click. On each enable it pauses the button on the
 * first opening of the event planet or when the BugsWorld event is not in progress, and unpauses
 * it otherwise.
 */
using CoreScripts.PlayerData;
using GameEventSystem.Core;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Managers
{
    [RequireComponent(typeof(ConversionButton))]
    public class ConversionButtonManager : MonoBehaviour, IPointerClickHandler
    {
        private ConversionButton conversionButton;
        private BugsWorldDataWrapper bugsWorldData;

        private void Awake()
        {
            bugsWorldData = GameEventSystem.GetGameEventDataAs<BugsWorldDataWrapper>(TypeGameEvent.BugsWorld);
            conversionButton = GetComponent<ConversionButton>();
        }

        private void OnEnable()
        {
            var eventInProgress = GameEventSystem.IsGameEventInProgress(TypeGameEvent.BugsWorld);
            // Awake runs before OnEnable on the same object, so bugsWorldData and conversionButton
            // are already set here.
            conversionButton.SetPause(bugsWorldData.IsFirstTimeOfOpeninigEventPlanet || !eventInProgress);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            conversionButton.SetPause(true);
        }
    }
}
