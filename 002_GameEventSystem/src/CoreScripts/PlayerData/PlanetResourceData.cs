/*
 * Keeps the planet's live creatures in the shared PlanetSaveData and counts them by id or region
 * with linear scans.
 */
using System;
using CoreScripts.PlayerData.SaveModels;

namespace CoreScripts.PlayerData
{
    /// <summary>The creatures that live on a planet.</summary>
    public class PlanetResourceData
    {
        private readonly PlanetSaveData data;
        private readonly PlanetProgressData progress;

        public event Action OnNewCreature;

        public PlanetResourceData(PlanetSaveData data, PlanetProgressData progress)
        {
            this.data = data;
            this.progress = progress;
        }

        public CreatureItem[] GetCreatures()
        {
            // ToArray returns a new array, so callers can't add or remove through it, though the
            // CreatureItem objects are shared.
            return data.Creatures.ToArray();
        }

        public int GetCountCreaturesById(int id)
        {
            return data.Creatures.FindAll(x => x.Id == id).Count;
        }

        public int GetNumberOfCreaturesByRegion(int idRegion)
        {
            return data.Creatures.FindAll(x => x.IdRegion == idRegion).Count;
        }

        public void AddNewCreature(CreatureItem item)
        {
            // Order matters: store, mark it opened, recompute the coin rate, then notify, so
            // OnNewCreature handlers see both updates.
            data.Creatures.Add(item);
            progress.OpenCreature(item);
            PlayerData.DataResources.CoinsPerSecond.CalculateCoinsPerSecond();
            OnNewCreature?.Invoke();
        }

        public void RemoveCreature(CreatureItem item)
        {
            // Removes the first element equal to item, by reference; OpenedCreatures keeps its
            // entry.
            data.Creatures.Remove(item);
            PlayerData.DataResources.CoinsPerSecond.CalculateCoinsPerSecond();
        }
    }
}
