/*
 * Holds one mission's outcome for the end-mission popup: diamond and coin rewards, score, the skin
 * won with its race and id, and missions left.
 */
namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup.EndMission
{
    public class MissionResults : IMissionResults
    {
        public double DiamondsReward { get; set; }
        public double CoinsReward { get; set; }
        public int SkinType { get; set; }
        public int ScorePoints { get; set; }
        public TypeRace SkinTypeRace { get; set; }
        public int SkinId { get; set; }
        public int MissionsLeft { get; set; }
    }
}
