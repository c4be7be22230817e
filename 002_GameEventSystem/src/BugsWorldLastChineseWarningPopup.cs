/*
 * Declares a popup type that takes all its behavior from ScaleGrowUpAnimationPopup.
 */
using GUIScripts;

public class BugsWorldLastChineseWarningPopup : ScaleGrowUpAnimationPopup
{
    
}
