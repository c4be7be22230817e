using System;
using System.Collections.Generic;
using CoreScripts.PlayerData;
using CoreScripts.PlayerData.SaveModels;
using UnityEngine;

/// <summary>
/// Shows the planet's creatures and merges two of the same id, dropped onto each other, into one of the
/// next id (the last creature does not merge).
/// </summary>
public class CatController : MonoBehaviour
{
    /// <summary>Raised after a merge with the id of the new creature.</summary>
    public static event Action<int> CatsMergedEvent;

    private const float MergeDistance = 1f;

    [SerializeField] private Cat catPrefab;

    private readonly List<Cat> cats = new List<Cat>();

    public Cat ShowCreature(CreatureItem item, bool withAnimation, bool withPlaySound)
    {
        Cat cat = Instantiate(catPrefab, transform);
        cat.Init(this);
        cat.BecomeNewCreature(item, withAnimation, withPlaySound);
        cats.Add(cat);
        return cat;
    }

    public void Forget(Cat cat)
    {
        cats.Remove(cat);
    }

    public void TryMerge(Cat dropped)
    {
        if (dropped.IsMergingCat || CreaturesDB.IsLastCreature(dropped.GetId))
        {
            return;
        }
        Cat pair = cats.Find(cat => cat != dropped && !cat.IsMergingCat && cat.GetId == dropped.GetId &&
            (cat.transform.position - dropped.transform.position).magnitude <= MergeDistance);
        if (pair == null)
        {
            return;
        }

        dropped.IsMergingCat = true;
        pair.IsMergingCat = true;
        int newId = dropped.GetId + 1;
        CreatureItem item = new CreatureItem(newId, CreaturesDB.GetCreatureInfo(newId).IdRegion, pair.transform.localPosition, true);
        dropped.KillCreature();
        pair.KillCreature();
        PlayerData.DataPlanets.GetCurrentPlanet.PlanetResourceData.AddNewCreature(item);
        ShowCreature(item, true, true);
        MergeController.AddMerge();
        CatsMergedEvent?.Invoke(newId);
    }
}
