// SKELETON: to be written

namespace ExperimentsSystemScripts
{
    public static class ExperimentName
    {
        public const string SpaceAndDiamond = "SpaceAndDiamond";
        public const string RewardAds = "RewardAds";
    }
}
