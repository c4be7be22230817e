// SKELETON: to be written
using GameEventSystem;

namespace GameEventSystem.Core.DB
{
    public class GameEventDBItem
    {
        public string GetGoogleDocLink { get; set; }
    }
}
