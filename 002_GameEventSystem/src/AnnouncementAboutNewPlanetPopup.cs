// SKELETON: to be written
using System;

public class AnnouncementAboutNewPlanetPopup : ScaleGrowUpAnimationPopup
{
    public event Action YesEvent;
}
