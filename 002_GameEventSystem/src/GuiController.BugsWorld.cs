/*
 * Opens the BugsWorld event's popups for GuiController. Each method instantiates a prefab through
 * OpenPopup and hands it what it displays. Message popups get a text translated from a fixed key,
 * and two popups take a handler that runs on ClosedEvent. The store and the leaderboard popups
 * receive their argument unchanged.
 */
using System;
using GameEventSystem.Core;
using GameEventSystem.GameEvents;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Popup;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.EndSeason;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.Leaderboard;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.NewCreature;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.Wiki;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
using GuiScripts.Popups.WikiPopup;
using Leaderboards;
using UnityEngine;

/// <summary>The BugsWorld event's popups.</summary>
public partial class GuiController
{
    [SerializeField] private StoreDiamondPopup storeDiamondPopupPrefab;
    [SerializeField] private MessagePopup startCollectFailPopupPrefab;
    [SerializeField] private WikiDetailPopup wikiDetailPopupPrefab;
    /// <summary>
    /// Opened by OpenBugsWorldStartEventPopup, though its type is BugsWorldNewInfoEventPopup; the
    /// next field holds the BugsWorldStartEventPopup.
    /// </summary>
    [SerializeField] private BugsWorldNewInfoEventPopup bugsWorldStartEventPopupPrefab;
    [SerializeField] private BugsWorldStartEventPopup bugsWorldFirstOpenEventPlanetPopupPrefab;
    [SerializeField] private BugsWorldNewCreaturePopup bugsWorldEventNewCreaturePopupPrefab;
    [SerializeField] private BugsWorldWikiPopup bugsWorldEventWikiPopupPrefab;
    [SerializeField] private BugsWorldResetPlanetPopup bugsWorldResetPlanetPopupPrefab;
    [SerializeField] private BugsWorldStartCollectedPopup bugsWorldStartCollectedPopupPrefab;
    [SerializeField] private BugsWorldEndEventPopup bugsWorldEndEventPopupPrefab;
    [SerializeField] private BugsWorldEndSeasonPopup bugsWorldEndSeasonPopupPrefab;
    [SerializeField] private BugsWorldLeaderboardPopup bugsWorldLeaderboardPopupPrefab;
    /// <summary>
    /// A plain MessagePopup, given its text by OpenBugsWorldLeaderboardUnavailable.
    /// </summary>
    [SerializeField] private MessagePopup bugsWorldLeaderboardUnavailablePopupPrefab;
    [SerializeField] private BugsWorldFirstOfferPopup bugsWorldFirstOfferPopupPrefab;
    [SerializeField] private BugsWorldSecondOfferPopup bugsWorldSecondOfferPopupPrefab;

    /// <summary>The diamond store, with the event's goods in its showcase.</summary>
    public void OpenStoreEvent(TypeGameEvent typeGameEvent)
    {
        // The event type goes on as passed, so the store is asked for the goods of any
        // TypeGameEvent.
        OpenPopup(storeDiamondPopupPrefab).ShowGameEventGoods(typeGameEvent);
    }

    public void OpenStartCollectFailPopup()
    {
        // The message is translated from a fixed key each time the popup opens.
        OpenPopup(startCollectFailPopupPrefab).SetData(Dordevel.Localizator.Translate("BugsEvent.StartCollectFailPopup.Message"));
    }

    public void OpenWikiDetailPopup(WikiDetailData data)
    {
        OpenPopup(wikiDetailPopupPrefab).SetData(data);
    }

    public void OpenBugsWorldStartEventPopup()
    {
        OpenPopup(bugsWorldStartEventPopupPrefab);
    }

    /// <summary>The event's info; on the first open of the planet (not info) closing it runs the callback.</summary>
    public void OpenBugsWorldFirstOpenEventPlanetPopup(Action callback, bool isInfo)
    {
        BugsWorldStartEventPopup popup = OpenPopup(bugsWorldFirstOpenEventPlanetPopupPrefab);
        // isInfo goes straight to SetVisibleButtons; which buttons show is up to the popup.
        popup.SetVisibleButtons(isInfo);
        // A null callback adds no handler, so closing the popup then runs nothing extra.
        if (callback != null)
        {
            popup.ClosedEvent += callback;
        }
    }

    public void OpenBugsWorldEventNewCreaturePopup(int id, double amberCount)
    {
        // Passes the creature id and the amber count as given.
        OpenPopup(bugsWorldEventNewCreaturePopupPrefab).SetCreatureInfo(id, amberCount);
    }

    /// <summary>The one caller passes false.</summary>
    public void OpenBugsWorldEventWikiPopup(bool value)
    {
        OpenPopup(bugsWorldEventWikiPopupPrefab);
    }

    public void OpenBugsWorldResetPlanetPopup()
    {
        OpenPopup(bugsWorldResetPlanetPopupPrefab);
    }

    public void OpenBugsWorldStartCollectedPopup(BugsWorldDataWrapper data, Action onClose)
    {
        BugsWorldStartCollectedPopup popup = OpenPopup(bugsWorldStartCollectedPopupPrefab);
        popup.SetData(data);
        // onClose runs when the popup raises ClosedEvent; it is added after SetData.
        popup.ClosedEvent += onClose;
    }

    public void OpenBugsWorldEndEventPopup(int timesOfCompletion)
    {
        // The completion count is shown as passed; nothing here reads it from the save data.
        OpenPopup(bugsWorldEndEventPopupPrefab).SetData(timesOfCompletion);
    }

    public void OpenBugsWorldEndSeasonPopup(IEventResults results)
    {
        // Gets the season's rewards and rank as one IEventResults.
        OpenPopup(bugsWorldEndSeasonPopupPrefab).SetData(results);
    }

    public void OpenBugsWorldLeaderboard(ILeaderboardData data)
    {
        // OpenBugsWorldLeaderboardUnavailable is the message-only counterpart.
        OpenPopup(bugsWorldLeaderboardPopupPrefab).SetLeaderboardData(data);
    }

    public void OpenBugsWorldLeaderboardUnavailable()
    {
        OpenPopup(bugsWorldLeaderboardUnavailablePopupPrefab).SetData(Dordevel.Localizator.Translate("BugsEvent.LeaderboardUnavailable.Message"));
    }

    /// <summary>
    /// The two offer popups open bare, with no data passed.
    /// </summary>
    public void OpenBugsWorldFirstOfferPopup()
    {
        OpenPopup(bugsWorldFirstOfferPopupPrefab);
    }

    public void OpenBugsWorldSecondOfferPopup()
    {
        OpenPopup(bugsWorldSecondOfferPopupPrefab);
    }
}
