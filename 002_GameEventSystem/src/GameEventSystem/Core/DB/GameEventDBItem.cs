namespace GameEventSystem.Core.DB
{
    public class GameEventDBItem
    {
        public TypeGameEvent TypeGameEvent;

        /// <summary>The link of the event's season list (a published sheet in the game; a setting here).</summary>
        public string GetGoogleDocLink { get; set; }
    }
}
