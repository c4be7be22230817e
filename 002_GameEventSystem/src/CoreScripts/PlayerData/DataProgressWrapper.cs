// SKELETON: to be written

namespace CoreScripts.PlayerData
{
    public class DataProgressWrapper
    {
        public CreatureCollection CreatureCollection { get; set; }
    }
}
