/*
 * Tracks which of two story comic pages, 0 (intro) and 1 (second), the player has already seen,
 * using flags in the saved player statistics. Players who already have a session or a space map
 * opening on record are marked as having seen them.
 */
using CoreScripts.PlayerData;
using UnityEngine;
public class GameStoryComicsHelper
{
    public static void InitializeComics()
    {
        var playerData = PlayerData.DataStatistic.PlayerStatisticData;
        if (playerData.Session >= 1)
            playerData.ShownIntroComics = true;
        
        if (playerData.SpaceMapOpenedTimes >= 1)
            playerData.ShownSecondComics = true;
        
    }
    
    public static bool CanShowPage(int page)
    {
        var playerData = PlayerData.DataStatistic.PlayerStatisticData;
        // Any page number other than 0 or 1 is never shown.
        if (page == 0 && !playerData.ShownIntroComics)
            return true;
        
        if (page == 1 && !playerData.ShownSecondComics)
            return true;
        
        return false;
    }
    
    public static void SetPageAsShown(int page)
    {
        var playerData = PlayerData.DataStatistic.PlayerStatisticData;
        
        // Page numbers other than 0 and 1 are ignored.
        if (page == 0)
            playerData.ShownIntroComics = true;
        if (page == 1)
            playerData.ShownSecondComics = true;
        
    }
}
