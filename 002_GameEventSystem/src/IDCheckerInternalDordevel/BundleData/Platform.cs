namespace IDCheckerInternalDordevel.BundleData
{
    /// <summary>The app store a build is published in.</summary>
    public enum Platform
    {
        GooglePlay,
        AppStore,
    }
}
