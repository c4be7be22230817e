// SKELETON: to be written
using System;
using GUIScripts.SpaceScreen;
using GameEventSystem.Core;
using GameEventSystem.GameEvents;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
using GuiScripts.Popups.WikiPopup;
using Leaderboards;

public partial class GuiController
{
    public void OpenStoreEvent(TypeGameEvent typeGameEvent) { throw new System.NotImplementedException(); }
    public void OpenStartCollectFailPopup() { throw new System.NotImplementedException(); }
    public void OpenWikiDetailPopup(WikiDetailData data) { throw new System.NotImplementedException(); }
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
}
