/*
 * String keys that ExperimentsSystem's switches map to the saved experiment models.
 */
namespace ExperimentsSystemScripts
{
    public static class ExperimentName
    {
        public const string SpaceAndDiamond = "SpaceAndDiamond";
        public const string RewardAds = "RewardAds";
        public const string UnlimitedAds = "UnlimitedAds";
    }
}
