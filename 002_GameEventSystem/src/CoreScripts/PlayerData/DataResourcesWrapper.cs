// SKELETON: to be written
using System;

namespace CoreScripts.PlayerData
{
    public class DataResourcesWrapper
    {
        public CoinsPerSecond CoinsPerSecond { get; set; }
        public void AddMoney(double amount, TypeMoney typeMoney, bool fromShop = false) { throw new System.NotImplementedException(); }
        public bool RemoveMoney(double amount, TypeMoney typeMoney, bool flag1, bool flag2) { throw new System.NotImplementedException(); }
        public bool IsEnoughtMoneyForRemove(double amount, TypeMoney typeMoney) { throw new System.NotImplementedException(); }
    }
}
