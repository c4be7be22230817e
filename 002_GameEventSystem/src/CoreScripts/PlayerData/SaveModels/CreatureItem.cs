using System;
using UnityEngine;

namespace CoreScripts.PlayerData.SaveModels
{
    /// <summary>A creature as the save keeps it. No position means the game places it itself.</summary>
    [Serializable]
    public class CreatureItem
    {
        public int Id;
        public int IdRegion;
        public MyVector3 Position;
        public bool IsNew;

        public CreatureItem()
        {
        }

        public CreatureItem(int id, int idRegion, Vector3? position, bool isNew)
        {
            Id = id;
            IdRegion = idRegion;
            Position = position.HasValue ? (MyVector3)position.Value : null;
            IsNew = isNew;
        }
    }
}
