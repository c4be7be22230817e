using System;
using GameEventSystem.Core;
using GameEventSystem.GameEvents;
using GameEventSystem.GameEvents.WorldOfRaptors.Scripts.Popup;
using GuiScripts.Popups.WikiPopup;
using UnityEngine;

/// <summary>The space screen's popups, and the older events' ones pointed at BugsWorld's.</summary>
public partial class GuiController
{
    [SerializeField] private NoDataPopup noDataPopupPrefab;
    [SerializeField] private BugsWorldAnouncementPopup bugsWorldAnouncementPopupPrefab;

    /// <summary>The info about an event planet whose season starts later: each event's own info popup.</summary>
    public void OpenComplitedInfoGameEventPopup(TypeGameEvent typeGameEvent)
    {
        switch (typeGameEvent)
        {
            case TypeGameEvent.BugsWorld:
                OpenBugsWorldFirstOpenEventPlanetPopup(null, true);
                break;
            case TypeGameEvent.SpiderEnemy:
                OpenSpiderEnemyFirstOpenEventPlanetPopup(null);
                break;
        }
    }

    /// <summary>The wiki detail of a creature of the current universe (older wiki buttons).</summary>
    public void OpenWikiDetailPopup(int idCat)
    {
        OpenWikiDetailPopup(new CatWikiDetailData(idCat));
    }

    /// <summary>The BugsWorld announcement; the caller listens to its Yes.</summary>
    public AnnouncementAboutNewPlanetPopup OpenAnnouncementAbountNewPlanet()
    {
        return OpenPopup(bugsWorldAnouncementPopupPrefab).GetComponent<AnnouncementAboutNewPlanetPopup>();
    }

    /// <summary>The event's season list is missing; closing the popup runs onRetry (reload the list).</summary>
    public void OpenWorldOfRaptorsNoDataPopup(Action onRetry)
    {
        OpenPopup(noDataPopupPrefab).ClosedEvent += onRetry;
    }

    // WorldOfRaptors is an older BugsWorld: its screens are BugsWorld's.
    public void OpenWorldOfRaptorsEndSeasonPopup(IEventResults results)
    {
        OpenBugsWorldEndSeasonPopup(results);
    }

    public void OpenWorldOfRaptorsFirstOfferPopup()
    {
        OpenBugsWorldFirstOfferPopup();
    }

    public void OpenWorldOfRaptorsSecondOfferPopup()
    {
        OpenBugsWorldSecondOfferPopup();
    }

    private class CatWikiDetailData : WikiDetailData
    {
        public CatWikiDetailData(int idCat)
        {
            SetName(Dordevel.Localizator.Translate($"Creature.Name.{idCat}"));
            SetSprite(CatsAndUniversesDB.GetCatInfo(CoreScripts.PlayerData.PlayerData.PlayerProgressData.GetActualUniverse, idCat).CatSprite);
        }
    }
}
