using System.IO;

namespace Example
{
    public static partial class Scene
    {
        /// <summary>The scene's objects for ads, experiments and shop.</summary>
        public static void BuildAds(TextWriter output)
        {
        }
    }
}
