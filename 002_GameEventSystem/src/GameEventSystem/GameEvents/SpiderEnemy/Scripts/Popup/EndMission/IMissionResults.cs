/*
 * A mission's results as settable values: diamond and coin rewards, score points, a skin given by
 * race and id, and the missions left.
 */
namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup.EndMission
{
    public interface IMissionResults
    {
        double DiamondsReward { get; set; }
        double CoinsReward { get; set; }
        int ScorePoints { get; set; }
        TypeRace SkinTypeRace { get; set; }
        int SkinId { get; set; }
        int MissionsLeft { get; set; }
    }
}
