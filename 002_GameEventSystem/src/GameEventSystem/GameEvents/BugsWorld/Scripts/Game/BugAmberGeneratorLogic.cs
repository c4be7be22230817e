/*
 * Shows a pooled amber pickup with a "+" price label just above a bug's collider bounds, using a
 * pool getter passed in by the owner.
 */
using CoreScripts.PlayerData;
using System;
using UnityEngine;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Game
{
    public class BugAmberGeneratorLogic : IDisposable
    {
        private Func<CoinObjectScript> getAmberObject;

        public BugAmberGeneratorLogic(Func<CoinObjectScript> getAmberObject)
        {
            this.getAmberObject = getAmberObject;
        }

        public void GenerateAmber(Vector3 minimum, Vector3 maximum, double value)
        {
            var coinObject = getAmberObject.Invoke();
            coinObject.gameObject.SetActive(true);
            coinObject.Show(GetSpawnPoint(minimum, maximum), value, $"+{GameHelper.FormatPrice(value, true)}", false);
        }

        /// <summary>
        /// Example: min (0,0,0) and max (2,1,0) give a center of (1,0.5,0), so the point is
        /// (1,1.1,0), 0.1 above the top edge.
        /// </summary>
        private Vector3 GetSpawnPoint(Vector3 minimum, Vector3 maximum)
        {
            var bounds = new Bounds();
            bounds.SetMinMax(minimum, maximum);
            return new Vector3(bounds.center.x, bounds.max.y + 0.1f, bounds.center.z); ;
        }

        public void Dispose()
        {
            getAmberObject = null;
        }
    }
}
