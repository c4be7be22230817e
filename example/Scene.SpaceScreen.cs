using System.IO;

namespace Example
{
    public static partial class Scene
    {
        /// <summary>The scene's objects for the space screen.</summary>
        public static void BuildSpaceScreen(TextWriter output)
        {
        }
    }
}
