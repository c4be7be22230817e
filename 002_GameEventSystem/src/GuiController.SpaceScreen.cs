// SKELETON: to be written
using System;
using GameEventSystem.Core;
using GameEventSystem.GameEvents;

public partial class GuiController
{
    public void OpenComplitedInfoGameEventPopup(TypeGameEvent typeGameEvent) { throw new System.NotImplementedException(); }
    public void OpenWikiDetailPopup(int idCat) { throw new System.NotImplementedException(); }
    public AnnouncementAboutNewPlanetPopup OpenAnnouncementAbountNewPlanet() { throw new System.NotImplementedException(); }
    public void OpenWorldOfRaptorsNoDataPopup(Action onRetry) { throw new System.NotImplementedException(); }
    public void OpenWorldOfRaptorsEndSeasonPopup(IEventResults results) { throw new System.NotImplementedException(); }
    public void OpenWorldOfRaptorsFirstOfferPopup() { throw new System.NotImplementedException(); }
    public void OpenWorldOfRaptorsSecondOfferPopup() { throw new System.NotImplementedException(); }
}
