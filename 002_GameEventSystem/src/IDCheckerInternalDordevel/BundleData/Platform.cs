// SKELETON: to be written

namespace IDCheckerInternalDordevel.BundleData
{
    public enum Platform
    {
        GooglePlay,
        AppStore,
    }
}
