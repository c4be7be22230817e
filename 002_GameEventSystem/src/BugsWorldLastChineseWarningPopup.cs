using GUIScripts;
using GUIScripts.AbstractPopups;

/// <summary>
/// Empty subclass; all behaviour is inherited from ScaleGrowUpAnimationPopup.
/// </summary>
public class BugsWorldLastChineseWarningPopup : ScaleGrowUpAnimationPopup
{
    
}
