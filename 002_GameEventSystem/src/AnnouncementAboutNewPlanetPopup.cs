using System;
using UnityEngine;

/// <summary>
/// The Yes part of the announcement popup about a new event planet (it sits on the
/// BugsWorldAnouncementPopup prefab): Yes tells the opener, then the popup closes.
/// </summary>
public class AnnouncementAboutNewPlanetPopup : MonoBehaviour
{
    public event Action YesEvent;

    public void PressYes()
    {
        YesEvent?.Invoke();
        GetComponent<BasePopup>().Close();
    }
}
