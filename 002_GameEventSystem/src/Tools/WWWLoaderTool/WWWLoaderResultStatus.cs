/*
 * Whether a load succeeded or failed; WWWLoaderResult's Status holds it.
 */
namespace Tools.WWWLoaderTool
{
    public enum WWWLoaderResultStatus
    {
        Success,
        Fail,
    }
}
