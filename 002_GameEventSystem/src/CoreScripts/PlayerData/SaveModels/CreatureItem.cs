// SKELETON: to be written
using System;
using UnityEngine;
using CoreScripts.PlayerData;

namespace CoreScripts.PlayerData.SaveModels
{
    public class CreatureItem
    {
        public CreatureItem(int id, int idRegion, Vector3? position, bool flag) { throw new System.NotImplementedException(); }
        public int Id;
        public int IdRegion;
        public MyVector3 Position;
    }
}
