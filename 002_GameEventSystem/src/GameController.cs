using CoreScripts.PlayerData;
using CoreScripts.PlayerData.SaveModels;
using UnityEngine;

/// <summary>The planet's game scene: it holds the creatures' controller and creates new creatures.</summary>
public class GameController : MonoBehaviour
{
    public static GameController Instance { get; private set; }

    [SerializeField] private CatController catController;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>Shows the creatures that the current planet holds.</summary>
    private void Start()
    {
        foreach (CreatureItem item in PlayerData.DataPlanets.GetCurrentPlanet.PlanetResourceData.GetCreatures())
        {
            catController.ShowCreature(item, false, false);
        }
    }

    public CatController GetCatController()
    {
        return catController;
    }

    /// <summary>Adds a creature of the given id to the current planet at the position and shows it.</summary>
    public void CreateCat(int id, Vector2 position = default(Vector2))
    {
        CreatureItem item = new CreatureItem(id, CreaturesDB.GetCreatureInfo(id).IdRegion, position, true);
        PlayerData.DataPlanets.GetCurrentPlanet.PlanetResourceData.AddNewCreature(item);
        catController.ShowCreature(item, true, true);
    }
}
