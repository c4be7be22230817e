using System.Collections.Generic;
using GameEventSystem.Core;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
using UnityEngine;

/// <summary>
/// The event planet's field: a 4 × 4 grid of cells, one for each of the 16 items it holds. A cell
/// is free while no saved egg or bug stands within half a cell of it.
/// </summary>
public class CatGrid
{
    private const int Size = 4;
    private const float Cell = 1.2f;

    public static Vector3 GetRandomFreePosition()
    {
        List<Vector3> cells = new List<Vector3>();
        List<Vector3> free = new List<Vector3>();
        List<Vector3> taken = TakenPositions();
        for (int x = 0; x < Size; x++)
        {
            for (int y = 0; y < Size; y++)
            {
                Vector3 cell = new Vector3((x - (Size - 1) / 2f) * Cell, (y - (Size - 1) / 2f) * Cell, 0);
                cells.Add(cell);
                if (!taken.Exists(position => (position - cell).sqrMagnitude < Cell * Cell / 4))
                {
                    free.Add(cell);
                }
            }
        }
        // With every cell taken, any cell will do.
        List<Vector3> from = free.Count > 0 ? free : cells;
        return from[Random.Range(0, from.Count)];
    }

    private static List<Vector3> TakenPositions()
    {
        List<Vector3> taken = new List<Vector3>();
        BugsWorldDataWrapper data = GameEventSystem.GameEventSystem.GetGameEventDataAs<BugsWorldDataWrapper>(TypeGameEvent.BugsWorld);
        if (data == null)
        {
            return taken;
        }
        data.GetEggs().ForEach(egg => taken.Add(egg.Position.ToVector3().SetZ(0)));
        data.GetBugs().ForEach(bug => taken.Add(bug.Position.ToVector3().SetZ(0)));
        return taken;
    }
}
