// SKELETON: to be written
using System;

namespace AssetBundlesScripts
{
    public static class ResourcesManager
    {
        public static event Action<string> NewCreaturesLoadedEvent;
        public static void LoadCreatures(TypeRace race) { throw new System.NotImplementedException(); }
        public static void UnloadCreatures(TypeRace race) { throw new System.NotImplementedException(); }
    }
}
