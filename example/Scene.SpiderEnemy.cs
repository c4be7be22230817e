using System.IO;

namespace Example
{
    public static partial class Scene
    {
        /// <summary>The scene's objects for the SpiderEnemy event.</summary>
        public static void BuildSpiderEnemy(TextWriter output)
        {
        }
    }
}
