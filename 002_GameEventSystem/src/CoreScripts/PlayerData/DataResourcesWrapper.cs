/*
 * Reads and writes the saved coin and diamond totals, and works out coins per second once, when
 * the wrapper is built. Only RemoveMoney saves; AddMoney only changes the value.
 */
namespace CoreScripts.PlayerData
{
    /// <summary>The player's coins and diamonds; money never goes below zero.</summary>
    public class DataResourcesWrapper
    {
        private readonly ResourcesData resources;

        public CoinsPerSecond CoinsPerSecond { get; }

        public DataResourcesWrapper(ResourcesData resources)
        {
            this.resources = resources;
            // This is calculated once here, so later changes to the creatures need another
            // CalculateCoinsPerSecond call.
            CoinsPerSecond = new CoinsPerSecond();
            CoinsPerSecond.CalculateCoinsPerSecond();
        }

        public double GetMoney(TypeMoney typeMoney)
        {
            // Every money type other than Coin reads diamonds; SetMoney writes with the same
            // split.
            return typeMoney == TypeMoney.Coin ? resources.Coins : resources.Diamonds;
        }

        public void AddMoney(double amount, TypeMoney typeMoney, bool fromShop = false)
        {
            SetMoney(typeMoney, GetMoney(typeMoney) + amount);
        }

        /// <summary>Removes the amount if there is enough, and saves at once when saveNow is set.</summary>
        public bool RemoveMoney(double amount, TypeMoney typeMoney, bool saveNow, bool fromShop)
        {
            // With 50 coins, removing 80 fails and leaves the coins unchanged. Removing 30 leaves
            // 20 and then saves.
            if (!IsEnoughtMoneyForRemove(amount, typeMoney))
            {
                return false;
            }
            SetMoney(typeMoney, GetMoney(typeMoney) - amount);
            PlayerData.Save(saveNow);
            return true;
        }

        public bool IsEnoughtMoneyForRemove(double amount, TypeMoney typeMoney)
        {
            // A negative amount is rejected, so a removal can never raise the balance.
            return amount >= 0 && GetMoney(typeMoney) >= amount;
        }

        private void SetMoney(TypeMoney typeMoney, double value)
        {
            if (typeMoney == TypeMoney.Coin)
            {
                resources.Coins = value;
            }
            else
            {
                resources.Diamonds = value;
            }
        }
    }
}
