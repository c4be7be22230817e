// SKELETON: to be written

namespace Tools.WWWLoaderTool
{
    public enum WWWLoaderResultStatus
    {
        Success,
        Fail,
    }
}
