/*
 * Declares a popup type that takes all its behavior from ScaleGrowUpAnimationPopup.
 */
using GUIScripts;
using TMPro;
using UnityEngine.UI;

public class BugsWorldAnouncementPopup : ScaleGrowUpAnimationPopup
{
    
}
