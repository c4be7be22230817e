namespace Dordevel
{
    public static class DordevelLocator
    {
        private static readonly DordevelPlugin plugin = new DordevelPlugin();

        public static IDordevelPlugin getPlugin()
        {
            return plugin;
        }

        /// <summary>A network that wakes hands itself on to the plugin; it leaves when destroyed.</summary>
        internal static void Register(NetworkSingleton network)
        {
            plugin.Register(network);
        }

        internal static void Unregister(NetworkSingleton network)
        {
            plugin.Unregister(network);
        }
    }
}
