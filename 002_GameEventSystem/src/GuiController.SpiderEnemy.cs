/*
 * Opens the SpiderEnemy event's popups and the leaderboard-unavailable message through the shared
 * OpenPopup, which instantiates each inspector-assigned prefab under the popups' parent and names
 * it. Methods that take results or leaderboard data hand them to the popup straight after it is
 * instantiated. The first-open popup ties its caller's callback to its ClosedEvent.
 */
using System;
using Dordevel;
using GameEventSystem.GameEvents;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup.EndMission;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup.EndSeason;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup.Leaderboard;
using Leaderboards;
using UnityEngine;

/// <summary>The SpiderEnemy event's popups.</summary>
public partial class GuiController
{
    [SerializeField] private SpiderEnemyStartEventPopup spiderEnemyStartEventPopupPrefab;
    [SerializeField] private SpiderEnemyFirstOpenEventPlanetPopup spiderEnemyFirstOpenEventPlanetPopupPrefab;
    [SerializeField] private SpiderEnemySendRocketPopup spiderEnemySendRocketPopupPrefab;
    [SerializeField] private SpiderEnemySpeedUpPopup spiderEnemySpeedUpPopupPrefab;
    [SerializeField] private SpiderEnemyEndMissionPopup spiderEnemyEndMissionPopupPrefab;
    [SerializeField] private SpiderEnemyEndSeasonPopup spiderEnemyEndSeasonPopupPrefab;
    [SerializeField] private SpiderEnemyLeaderboard spiderEnemyLeaderboardPrefab;
    [SerializeField] private SpiderEnemyOfferPopup spiderEnemyOfferPopupPrefab;
    [SerializeField] private MessagePopup worldOfRaptorsLeaderboardUnavailablePrefab;

    public void OpenSpiderEnemyStartEventPopup()
    {
        OpenPopup(spiderEnemyStartEventPopupPrefab);
    }

    /// <summary>The popup's OK closes it, which runs onPressOk.</summary>
    public void OpenSpiderEnemyFirstOpenEventPlanetPopup(Action onPressOk)
    {
        // Subscribing after OpenPopup returns means onPressOk runs when this popup closes. A null
        // onPressOk, as the space screen's info call passes, adds no handler, so closing runs
        // nothing.
        OpenPopup(spiderEnemyFirstOpenEventPlanetPopupPrefab).ClosedEvent += onPressOk;
    }

    public void OpenSpiderEnemySendRocketPopup()
    {
        OpenPopup(spiderEnemySendRocketPopupPrefab);
    }

    public void OpenSpiderEnemySpeedUpPopup()
    {
        OpenPopup(spiderEnemySpeedUpPopupPrefab);
    }

    public void OpenSpiderEnemyEndMissionPopup(IMissionResults results)
    {
        // Unity runs the popup's Awake inside Instantiate, so the results reach the popup only
        // after Awake; the end-season and leaderboard popups below are filled the same way.
        OpenPopup(spiderEnemyEndMissionPopupPrefab).SetData(results);
    }

    public void OpenSpiderEnemyEndSeasonPopup(IEventResults results)
    {
        OpenPopup(spiderEnemyEndSeasonPopupPrefab).SetData(results);
    }

    public void OpenSpiderEnemyLeaderboard(ILeaderboardData data)
    {
        // The same data object is handed over, so entries that LeaderboardsManager sets into it
        // later are seen by this popup.
        OpenPopup(spiderEnemyLeaderboardPrefab).SetLeaderboardData(data);
    }

    public void OpenSpiderEnemyOfferPopup()
    {
        OpenPopup(spiderEnemyOfferPopupPrefab);
    }

    public void OpenWorldOfRaptorsLeaderboardUnavailable()
    {
        OpenPopup(worldOfRaptorsLeaderboardUnavailablePrefab).SetData(Localizator.Translate("Popup.LeaderboardUnavailable.Text"));
    }
}
