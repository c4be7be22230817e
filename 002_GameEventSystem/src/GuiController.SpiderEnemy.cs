// SKELETON: to be written
using System;
using GameEventSystem.GameEvents;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup.EndMission;
using Leaderboards;

public partial class GuiController
{
    public void OpenSpiderEnemyStartEventPopup() { throw new System.NotImplementedException(); }
    public void OpenSpiderEnemyFirstOpenEventPlanetPopup(Action onPressOk) { throw new System.NotImplementedException(); }
    public void OpenSpiderEnemySendRocketPopup() { throw new System.NotImplementedException(); }
    public void OpenSpiderEnemySpeedUpPopup() { throw new System.NotImplementedException(); }
    public void OpenSpiderEnemyEndMissionPopup(IMissionResults results) { throw new System.NotImplementedException(); }
    public void OpenSpiderEnemyEndSeasonPopup(IEventResults results) { throw new System.NotImplementedException(); }
    public void OpenSpiderEnemyLeaderboard(ILeaderboardData data) { throw new System.NotImplementedException(); }
    public void OpenSpiderEnemyOfferPopup() { throw new System.NotImplementedException(); }
    public void OpenWorldOfRaptorsLeaderboardUnavailable() { throw new System.NotImplementedException(); }
}
