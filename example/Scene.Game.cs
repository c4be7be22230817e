using System.IO;
using UnityEngine;

namespace Example
{
    public static partial class Scene
    {
        /// <summary>The scene's objects for the game's own start: player data, time, GUI and the event system.</summary>
        public static void BuildGame(TextWriter output)
        {
            new GameObject("Game").AddComponent<GameStarter>();
        }
    }
}
