/*
 * A load's outcome: its Status, with any result held as text.
 */
namespace Tools.WWWLoaderTool
{
    public class WWWLoaderResult
    {
        public WWWLoaderResultStatus Status;
        public string Result;
    }
}
