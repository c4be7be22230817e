/*
 * Decides when a creature gets an ad-paid upgrade button under the RewardAds experiment, and gives
 * access to that experiment's saved counters. The model loads lazily on first property access. The
 * button is shown only after a series of guards pass, and two timers control how often it can
 * appear.
 */
using System;

using CoreScripts.PlayerData;

using ExperimentsSystemScripts;
using ExperimentsSystemScripts.Save.SaveModels;

using UnityEngine;

using Dordevel;

public static class RewardAdsHelper
{
    /// <summary>
    /// Null until the first property access. After that it holds the experiment data for the rest
    /// of the session.
    /// </summary>
    private static RewardAdsModel model;

    private static void Initialize()
    {
        model = ExperimentsSystem.GetExperimentData<RewardAdsModel>(ExperimentName.RewardAds);
    }
    
    public static bool IsExperimentActive()
    {
        return ExperimentsSystem.IsExperimentActive(ExperimentName.RewardAds);
    }

    public static int CreaturesRewardWatched
    {
        get
        {
            if (model == null)
            {
                Initialize();
            }
            return model.CountWatchedCreaturesAds;
        }
        set
        {
            if (model == null)
            {
                Initialize();
            }
            model.CountWatchedCreaturesAds = value;
        }
    }
    
    public static bool FirstOpenCreaturesPopupInSession
    {
        get
        {
            if (model == null)
            {
                Initialize();
            }
            return model.FirstOpenCreaturesPopupInSession;
        }
        set
        {
            if (model == null)
            {
                Initialize();
            }
            model.FirstOpenCreaturesPopupInSession = value;
        }
    }

    public static void ShowUpgradeCreatureButton(Cat creature)
    {
        if (!IsExperimentActive())
        {
            return;
        }
        
        var timerCreatureElement = TimeController.Instance.GetTimer(TypeTimer.UpgradeCreature);
        
        // Time.time counts seconds since the game started, so no button appears in roughly the
        // first 85 seconds.
        if (Time.time <= 85)
        {
            return;
        }

        if (timerCreatureElement == null || timerCreatureElement.IsDone)
        {
            if (!DordevelLocator.getPlugin().IsRewardedVideoLoaded)
            {
                return;
            }

            if (TutorialController.Instance.IsTutorialActive())
            {
                return;
            }

            if (creature == null)
            {
                return;
            }
            
            // Planet 0 must have at least 7 creatures opened, whichever planet is current.
            if (PlayerData.DataPlanets.GetPlanet(0).PlanetProgressData.GetNumberOpenedCreatures() < 7)
            {
                return;
            }
            
            var countOpenCreature = PlayerData.DataPlanets.GetCurrentPlanet.PlanetProgressData.GetNumberOpenedCreatures();
            
            // The two newest opened creatures are excluded: with 10 opened, only ids 0 to 8
            // qualify.
            if (creature.GetId >= countOpenCreature - 1)
            {
                return;
            }
        
            if (creature.GetId >= 23)
            {
                return;
            }
            
            // Dividing the id by CreaturesInRegion gives its region; the creature must be in the
            // player's current region.
            if (creature.GetId / CreaturesDB.CreaturesInRegion != PlayerData.DataPlanets.GetCurrentPlanet.GetIdCurrentRegion)
            {
                return;
            }
            
            if (GuiScripts.Experimental.VAChestGameObject.Instance.IsActiveChest)
            {
                return;
            }

            var timerChest = TimeController.Instance.GetTimer(TypeTimer.UpgradeCreatureAndChestDelay);
            // This second timer keeps a 60-second gap before another offer. When it has expired,
            // the creature is flagged, and both timers are destroyed and recreated. The upgrade
            // cooldown is 60 to 120 seconds.
            if (timerChest == null || timerChest.IsDone)
            {
                creature.SetCanUpgradeCreature(true);
                var cooldown = UnityEngine.Random.Range(1f, 2f) * 60f;
                TimeController.Instance.DestroyTimer(timerCreatureElement);
                TimeController.Instance.DestroyTimer(timerChest);
                TimeController.Instance.CreateTimer<TimerObject>(TypeTimer.UpgradeCreature, cooldown);
                TimeController.Instance.CreateTimer<TimerObject>(TypeTimer.UpgradeCreatureAndChestDelay, 60);
            }
        }
    }
}
