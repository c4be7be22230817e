using DG.Tweening;
using GameEventSystem.Core;
using GameEventSystem.Core.Controllers;
using UnityEngine;

namespace GUIScripts.SpaceScreen
{
    /// <summary>
    /// The space screen's map: its content scrolls, it holds the event planets' zone and answers the
    /// nebula.
    /// </summary>
    public class SpaceMap : MonoBehaviour
    {
        [SerializeField] private RectTransform content;
        [SerializeField] private GameEventSinglePlanetsZone planetsZone;
        [SerializeField] private GameObject nebulaLockedHint;
        [SerializeField] private float scrollDuration = 0.5f;

        /// <summary>Runs when the space screen is first shown: the planets are wired then.</summary>
        private void Start()
        {
            planetsZone.Init(OpenPlanet);
        }

        /// <summary>The nebula is locked: its hint shows (and hides itself after a delay).</summary>
        public void ClickNebula()
        {
            nebulaLockedHint.SetActive(false);
            nebulaLockedHint.SetActive(true);
        }

        /// <summary>Scrolls the content so that the given world position comes to the map's centre.</summary>
        public void ScrollToPosition(Vector3 position)
        {
            content.DOKill();
            content.DOMove(content.position + (transform.position - position), scrollDuration);
        }

        private void OpenPlanet(TypeGameEvent typeGameEvent, Vector2 position)
        {
            // The planet's controller closes the space screen once the planet is open.
            global::GameEventSystem.GameEventSystem.GetGameEventControllerAs<IPlanetController>(typeGameEvent)
                .OpenPlanet(() => GuiController.Instance.OpenSpaceScreen(false));
        }
    }
}
