/*
 * Holds a static hook that takes an analytics parameter dictionary and fetches the saved
 * SpaceAndDiamond experiment model through ExperimentsSystem.
 */
using System.Collections.Generic;
using ExperimentsSystemScripts.Save.SaveModels;

namespace ExperimentsSystemScripts.Analitics
{
    public class SpaceAndDiamondAnalytics
    {
        public static void AddExperimentalParamentrsToAmplitude(Dictionary<string, object> dic)
        {
            var dataExperiment = ExperimentsSystem.GetExperimentData<SpaceAndDiamondModel>(ExperimentName.SpaceAndDiamond);
        }
    }
}
