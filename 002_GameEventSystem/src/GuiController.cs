// SKELETON: to be written
using System;
using Enums;
using GUIScripts.SpaceScreen;
using GameEventSystem.Core;
using GameEventSystem.GameEvents;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup.EndMission;
using GuiScripts.Popups.NoRoomPopup;
using GuiScripts.Popups.WikiPopup;
using Leaderboards;

public class GuiController
{
    public static GuiController Instance { get; set; }
    public event Action OnOpenSpaceScreenEvent;
    public event Action OnCloseSpaceScreenEvent;
    public event Action EndChangeRegionEvent;
    public MainGameWindow MainGameWindow { get; set; }
    public void OpenSpaceScreen(bool value) { throw new System.NotImplementedException(); }
    public void OpenNoInternetPopup() { throw new System.NotImplementedException(); }
    public void OpenNoDiamondsPopup() { throw new System.NotImplementedException(); }
    public void OpenNoRoomPopup(INoRoomData data) { throw new System.NotImplementedException(); }
    public void OpenStoreEvent(TypeGameEvent typeGameEvent) { throw new System.NotImplementedException(); }
    public void OpenStartCollectFailPopup() { throw new System.NotImplementedException(); }
    public void OpenComplitedInfoGameEventPopup(TypeGameEvent typeGameEvent) { throw new System.NotImplementedException(); }
    public void OpenTakeFreeChestGoods(double amount, TypeMoney typeMoney) { throw new System.NotImplementedException(); }
    public void OpenTakeDiamondGoods(double amount, TypeMoney typeMoney, string key) { throw new System.NotImplementedException(); }
    public AdsWarningPopup OpenAdsWarningPopup() { throw new System.NotImplementedException(); }
    public void OpenAdsLockedPopup(TypeAdWarning typeAdWarning) { throw new System.NotImplementedException(); }
    public void OpenVAChestPopup() { throw new System.NotImplementedException(); }
    public void OpenNewCreatureUpgradePopup(Cat creature) { throw new System.NotImplementedException(); }
    public void OpenWikiDetailPopup(int idCat) { throw new System.NotImplementedException(); }
    public void OpenWikiDetailPopup(WikiDetailData data) { throw new System.NotImplementedException(); }
    public AnnouncementAboutNewPlanetPopup OpenAnnouncementAbountNewPlanet() { throw new System.NotImplementedException(); }
    public void OpenBugsWorldStartEventPopup() { throw new System.NotImplementedException(); }
    public void OpenBugsWorldFirstOpenEventPlanetPopup(Action callback, bool isInfo) { throw new System.NotImplementedException(); }
    public void OpenBugsWorldEventNewCreaturePopup(int id, double amberCount) { throw new System.NotImplementedException(); }
    public void OpenBugsWorldEventWikiPopup(bool value) { throw new System.NotImplementedException(); }
    public void OpenBugsWorldResetPlanetPopup() { throw new System.NotImplementedException(); }
    public void OpenBugsWorldStartCollectedPopup(BugsWorldDataWrapper data, Action onClose) { throw new System.NotImplementedException(); }
    public void OpenBugsWorldEndEventPopup(int timesOfCompletion) { throw new System.NotImplementedException(); }
    public void OpenBugsWorldEndSeasonPopup(IEventResults results) { throw new System.NotImplementedException(); }
    public void OpenBugsWorldLeaderboard(ILeaderboardData data) { throw new System.NotImplementedException(); }
    public void OpenBugsWorldLeaderboardUnavailable() { throw new System.NotImplementedException(); }
    public void OpenBugsWorldFirstOfferPopup() { throw new System.NotImplementedException(); }
    public void OpenBugsWorldSecondOfferPopup() { throw new System.NotImplementedException(); }
    public void OpenSpiderEnemyStartEventPopup() { throw new System.NotImplementedException(); }
    public void OpenSpiderEnemyFirstOpenEventPlanetPopup(Action onPressOk) { throw new System.NotImplementedException(); }
    public void OpenSpiderEnemySendRocketPopup() { throw new System.NotImplementedException(); }
    public void OpenSpiderEnemySpeedUpPopup() { throw new System.NotImplementedException(); }
    public void OpenSpiderEnemyEndMissionPopup(IMissionResults results) { throw new System.NotImplementedException(); }
    public void OpenSpiderEnemyEndSeasonPopup(IEventResults results) { throw new System.NotImplementedException(); }
    public void OpenSpiderEnemyLeaderboard(ILeaderboardData data) { throw new System.NotImplementedException(); }
    public void OpenSpiderEnemyOfferPopup() { throw new System.NotImplementedException(); }
    public void OpenWorldOfRaptorsNoDataPopup(Action onRetry) { throw new System.NotImplementedException(); }
    public void OpenWorldOfRaptorsEndSeasonPopup(IEventResults results) { throw new System.NotImplementedException(); }
    public void OpenWorldOfRaptorsLeaderboardUnavailable() { throw new System.NotImplementedException(); }
    public void OpenWorldOfRaptorsFirstOfferPopup() { throw new System.NotImplementedException(); }
    public void OpenWorldOfRaptorsSecondOfferPopup() { throw new System.NotImplementedException(); }
}
