/*
 * Holds one saved model per experiment name, each created fresh by default; ExperimentsSystem.Init
 * takes this object from the loaded save.
 */
using System;
using ExperimentsSystemScripts.Save.SaveModels;

namespace ExperimentsSystemScripts.Save
{
    /// <summary>The experiments' models, saved with the player's data.</summary>
    [Serializable]
    public class ExperimentsData
    {
        public RewardAdsModel RewardAds = new RewardAdsModel();
        public SpaceAndDiamondModel SpaceAndDiamond = new SpaceAndDiamondModel();
        public UnlimitedAdsModel UnlimitedAds = new UnlimitedAdsModel();
    }
}
