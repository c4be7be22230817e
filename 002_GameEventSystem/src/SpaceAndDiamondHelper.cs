/*
 * Wraps the SpaceAndDiamond experiment's saved data: per-planet, per-region flags for bubble
 * creatures and bubble timer skips. It also adds a random chance to offer a creature upgrade
 * popup. The model is loaded lazily by whichever accessor needs it first.
 */
using System;

using CoreScripts.PlayerData;

using ExperimentsSystemScripts;
using ExperimentsSystemScripts.Save.SaveModels;

using UnityEngine;

using Dordevel;

public static class SpaceAndDiamondHelper
{
    private static SpaceAndDiamondModel model;

    private static void Initialize()
    {
        model = ExperimentsSystem.GetExperimentData<SpaceAndDiamondModel>(ExperimentName.SpaceAndDiamond);
    }
    
    public static bool IsExperimentActive()
    {
        return ExperimentsSystem.IsExperimentActive(ExperimentName.SpaceAndDiamond);
    }

    public static bool CanGetCreatureFromBubble(int idPlanet, int idRegion)
    {
        if (model == null)
        {
            Initialize();
        }
        // Regions are numbered from 1, and the array from 0, so region 1 reads index 0.
        return model.CanGetCreatureFromBubble[idPlanet].CanGetCreatureFromBubbleArray[idRegion - 1];
    }
    
    public static void SetCanGetCreatureFromBubble(bool value, int idPlanet, int idRegion)
    {
        if (model == null)
        {
            Initialize();
        }
        // Uses the same region-to-index shift as the getter, so region 1 writes index 0.
        model.CanGetCreatureFromBubble[idPlanet].CanGetCreatureFromBubbleArray[idRegion - 1] = value;
    }

    public static void ShowUpgradePopup(float probability, Cat creature)
    {
        
        if (!DordevelLocator.getPlugin().IsRewardedVideoLoaded)
        {
            return;
        }

        if (TutorialController.Instance.IsTutorialActive())
        {
            return;
        }
        
        if (!IsExperimentActive())
        {
            return;
        }
        
        if (creature == null)
        {
            return;
        }
        
        // At least 5 creatures must be opened on the current planet.
        if (PlayerData.DataPlanets.GetCurrentPlanet.PlanetProgressData.GetNumberOpenedCreatures() < 5)
        {
            return;
        }
        
        var countOpenCreature = PlayerData.DataPlanets.GetCurrentPlanet.PlanetProgressData.GetNumberOpenedCreatures();
        
        // The two newest opened creatures are excluded: with 8 opened, only ids 0 to 6 pass.
        if (creature.GetId >= countOpenCreature - 1)
        {
            return;
        }
        
        if (creature.GetId >= 23)
        {
            return;
        }
        
        // The creature must be in the current region, which is found by dividing its id by
        // CreaturesInRegion.
        if (creature.GetId / CreaturesDB.CreaturesInRegion != PlayerData.DataPlanets.GetCurrentPlanet.GetIdCurrentRegion)
        {
            return;
        }
        
        // The final roll: probability 0.25 opens the popup about one time in four, 0 never opens
        // it, and any value above 1 always opens it.
        if (UnityEngine.Random.Range(0f, 1f) < probability)
        {
            GuiController.Instance.OpenNewCreatureUpgradePopup(creature);
        }
    }

    public static bool CanSkipBubbleTimer(int idPlanet, int idRegion)
    {
        if (model == null)
        {
            Initialize();
        }
        // Region numbers start at 1, so they are shifted down by one to index the array.
        return model.CanSkipBubbleTimer[idPlanet].CanSkipBubbleTimerArray[idRegion - 1];
    }

    public static void SetCanSkipBubbleTimer(bool value, int idPlanet, int idRegion)
    {
        if (model == null)
        {
            Initialize();
        }
        model.CanSkipBubbleTimer[idPlanet].CanSkipBubbleTimerArray[idRegion - 1] = value;
    }
}
