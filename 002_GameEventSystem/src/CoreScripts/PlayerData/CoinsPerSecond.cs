// SKELETON: to be written
using System;
using GUIScripts.SpaceScreen;

namespace CoreScripts.PlayerData
{
    public class CoinsPerSecond
    {
        public void CalculateCoinsPerSecond() { throw new System.NotImplementedException(); }
        public static implicit operator double(CoinsPerSecond value) { throw new System.NotImplementedException(); }
    }
}
