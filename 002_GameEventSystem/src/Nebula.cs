/*
 * Shows or hides the nebula on enable, based on the BugsWorld season state and whether planet 5
 * exists, then animates its lock icon. The icon gets a tap animation when the event is not in
 * progress, or a looping shake when it is. ClickNebula checks the same condition to pick between
 * the space map's handler and a new-planet announcement. OnDisable kills the lock's tweens, since
 * each enable starts a new endless sequence.
 */
using DG.Tweening;
using GameEventSystem;
using GameEventSystem.Core;
using GameEventSystem.Core.Controllers;
using GUIScripts.SpaceScreen;
using UnityEngine;

public class Nebula : MonoBehaviour
{
    [SerializeField] private Transform lockObject;
    [SerializeField] private AnimateButton lockObjectAnimation;
    [SerializeField] private GameEventSystem.Core.Game.GameEventPlanet eventPlanet;
    [SerializeField] private SpaceMap spaceMap;
    /// <summary>
    /// Set in OnEnable and read in ClickNebula, so clicks use the season found at the last enable.
    /// </summary>
    private GameEventSystem.Core.Data.SeasonInfo actualSeason;
    private void OnEnable()
    {
        var seasonManager = GameEventSystem.GameEventSystem.GetSeasonManager(TypeGameEvent.BugsWorld);
        var data = GameEventSystem.GameEventSystem.GetGameEventDataAs<GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers.BugsWorldDataWrapper>(TypeGameEvent.BugsWorld);
            
        actualSeason = seasonManager.GetActualSeason();
        if (actualSeason != null)
        {
            // Hides the nebula once saved data exists and the season is finished, or once planet 5
            // exists.
            if ((data.HasAnyData() && seasonManager.GetActualSeason().IsFinished())
                || CoreScripts.PlayerData.PlayerData.DataPlanets.IsPlanetCreated(5))
            {
                gameObject.SetActive(false);
                return;
            }
        }
        else
        {
            // With no season, only planet 5 decides visibility, and the early return skips the
            // lock setup.
            var show = true;
            if (CoreScripts.PlayerData.PlayerData.DataPlanets.IsPlanetCreated(5))
            {
                show = false;
            }
            gameObject.SetActive(show);
            return;
        }
            
        if (!GameEventSystem.GameEventSystem.IsGameEventInProgress(TypeGameEvent.BugsWorld) || actualSeason == null)
        {
            // Adds a component only when none is assigned, so repeated enables don't stack
            // AnimateButtons.
            if(lockObjectAnimation == null)
                lockObjectAnimation = lockObject.gameObject.AddComponent<AnimateButton>();
        }
        else
        {
            if (lockObjectAnimation != null)
                Destroy(lockObjectAnimation);
            // Loops forever: wait 1 s, then shake about Z by up to 30 degrees for 1 s. Targeting
            // lockObject lets DOKill stop it.
            Sequence sequence = DOTween.Sequence().SetLoops(-1).SetTarget(lockObject);
            sequence.AppendInterval(1f);
            sequence.Append(lockObject.DOShakeRotation(1f, Vector3.forward * 30f, 10));
        }
    }

    public void ClickNebula()
    {
        if (!GameEventSystem.GameEventSystem.IsGameEventInProgress(TypeGameEvent.BugsWorld) || actualSeason == null)
        {
            spaceMap.ClickNebula();
            lockObjectAnimation?.HardStartAnimation();
        }
        else
        {
            // Scrolling to the event planet runs only when the popup's YesEvent fires.
            GuiController.Instance.OpenAnnouncementAbountNewPlanet().YesEvent += () => spaceMap.ScrollToPosition(eventPlanet.GetRectTransform.position);
        }
    }

    private void OnDisable()
    {
        lockObject.DOKill();
        // Resets the tilt that a shake stopped midway would leave.
        lockObject.localRotation = Quaternion.identity;
    }
}
