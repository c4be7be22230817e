/*
 * Keeps one static ExperimentsData and a static set of the names already initialised in this run.
 * Init swaps in the loaded models and then asks for all three, so each Initialize runs right after
 * load. Later calls to GetExperimentData return the same model without running Initialize again.
 * An unknown name throws ArgumentException from Find, also when it comes through
 * IsExperimentActive.
 */
using System;
using System.Collections.Generic;
using ExperimentsSystemScripts.Save;

namespace ExperimentsSystemScripts
{
    /// <summary>
    /// Hands each experiment's saved model, initialised once a run (at the start, or when first asked for). An
    /// experiment is active for the player once its model holds a remote SettingsVersion (not -1).
    /// </summary>
    public static class ExperimentsSystem
    {
        private static ExperimentsData data = new ExperimentsData();
        private static readonly HashSet<string> initialized = new HashSet<string>();

        /// <summary>Takes the loaded save's models and initialises them for this run.</summary>
        public static void Init(ExperimentsData saved)
        {
            // A null argument falls back to fresh models.
            data = saved ?? new ExperimentsData();
            // Without this clear, a second Load would keep the old names and skip initialising the
            // newly loaded models.
            initialized.Clear();
            foreach (string experimentName in new[] { ExperimentName.RewardAds, ExperimentName.SpaceAndDiamond, ExperimentName.UnlimitedAds })
            {
                GetExperimentData<IExperimentDataModel>(experimentName);
            }
        }

        public static T GetExperimentData<T>(string experimentName) where T : IExperimentDataModel
        {
            IExperimentDataModel model = Find(experimentName);
            // HashSet.Add returns false for a name already present, so Initialize runs once per
            // name per run.
            if (initialized.Add(experimentName))
            {
                model.Initialize();
            }
            // Throws InvalidCastException when T doesn't match the model behind the name.
            return (T)model;
        }

        public static bool IsExperimentActive(string experimentName)
        {
            switch (experimentName)
            {
                case ExperimentName.RewardAds:
                    return GetExperimentData<Save.SaveModels.RewardAdsModel>(experimentName).SettingsVersion != -1;
                case ExperimentName.SpaceAndDiamond:
                    return GetExperimentData<Save.SaveModels.SpaceAndDiamondModel>(experimentName).SettingsVersion != -1;
                default:
                    return GetExperimentData<Save.SaveModels.UnlimitedAdsModel>(experimentName).SettingsVersion != -1;
            }
        }

        private static IExperimentDataModel Find(string experimentName)
        {
            switch (experimentName)
            {
                case ExperimentName.RewardAds:
                    return data.RewardAds;
                case ExperimentName.SpaceAndDiamond:
                    return data.SpaceAndDiamond;
                case ExperimentName.UnlimitedAds:
                    return data.UnlimitedAds;
                default:
                    throw new ArgumentException("no experiment " + experimentName);
            }
        }
    }
}
