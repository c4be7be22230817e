/*
 * Computes the total amber per second from the bugs stored in a BugsWorldData and exposes it as a
 * double through an implicit conversion. Calculate rebuilds the value from zero, applies a restart
 * bonus multiplier and then raises the change event. Dispose clears the listeners, the data
 * reference and the value.
 */
using System;
using System.Linq;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Models;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Managers
{
    public class AmberPerSecond : IDisposable
    {
        private BugsWorldData bugsWorldData;

        private double amberPerSecond;

        public event Action OnAmberPerSecondChangedEvent;

        public AmberPerSecond(BugsWorldData data)
        {
            bugsWorldData = data;
        }

        public void Calculate()
        {
            amberPerSecond = 0;
            // Bugs are grouped by Id, and each group adds its count times that Id's rate from
            // Balance. For example, three bugs of Id 1 at rate 2 and one of Id 4 at rate 5 give 11
            // before the restart multiplier.
            foreach (var item in bugsWorldData.Bugs.GroupBy(x => x.Id))
            {
                amberPerSecond += item.Count() * Balance.GetAmbersPerSecond(item.Key);
            }

            amberPerSecond *= Balance.GetBonusAmbersForRestart(bugsWorldData.AmountOfRestarts);

            OnAmberPerSecondChangedEvent?.Invoke();
        }

        public static implicit operator double(AmberPerSecond obj)
        {
            return obj.amberPerSecond;
        }

        public void Dispose()
        {
            OnAmberPerSecondChangedEvent = null;
            bugsWorldData = null;
            amberPerSecond = 0;
        }
    }
}
