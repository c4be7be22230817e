using System;
using UnityEngine;

namespace ExperimentsSystemScripts.Save.SaveModels
{
    [Serializable]
    public class UnlimitedAdsModel : IExperimentDataModel
    {
        public int SettingsVersion = -1;

        public void Initialize()
        {
            if (SettingsVersion != -1)
            {
                return;
            }
            
            // Stays subscribed, once, while the remote SettingsVersion is still -1, so a later
            // update can fill it in.
            RemoteSettings.Updated -= Initialize;
            RemoteSettings.Updated += Initialize;
            SettingsVersion = RemoteSettings.GetInt("SettingsVersion", SettingsVersion);
            
            if (SettingsVersion != -1)
            {
                RemoteSettings.Updated -= Initialize;
            }
        }
    }
}
