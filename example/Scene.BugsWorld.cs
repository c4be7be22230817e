using System.IO;

namespace Example
{
    public static partial class Scene
    {
        /// <summary>The scene's objects for the BugsWorld event planet.</summary>
        public static void BuildBugsWorld(TextWriter output)
        {
        }
    }
}
