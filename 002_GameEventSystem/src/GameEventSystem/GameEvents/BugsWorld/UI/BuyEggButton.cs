/*
 * Egg-purchase button: shows the next egg's price, turns it red when the player cannot afford it,
 * and hands purchases to the controller's callback. Init must be called first; it subscribes to
 * amber changes and evolution restarts. The price is recomputed at Init, after every purchase
 * attempt and when evolution restarts. Refresh hides the button once evolution on the planet is
 * finished.
 */
using GameEventSystem.GameEvents.BugsWorld.Scripts;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace GameEventSystem.GameEvents.BugsWorld.UI
{
    public class BuyEggButton : MonoBehaviour
    {
        [SerializeField] private Text priceText = null;
        [SerializeField] Color noAmbersColor = Color.red;
        private Color white = Color.white;

        /// <summary>
        /// Cached price of the next egg, set by SetNewPrice.
        /// </summary>
        private SDouble nextPrice;

        private Action<double> successBoughtCallback;

        private BugsWorldDataWrapper data;

        public void Init(BugsWorldDataWrapper bugsWorldData, Action<double> successCallback)
        {
            nextPrice = 0;
            data = bugsWorldData;
            data.OnAddAmbersEvent += AmberAmountChanged;
            data.OnRemoveAmbersEvent += AmberAmountChanged;
            data.OnEvolutionStartedAgainEvent += SetNewPrice;
            successBoughtCallback = successCallback;
            SetNewPrice();
        }

        private void AmberAmountChanged(double delta)
        {
            Refresh();
        }

        private void SetNewPrice()
        {
            // Passing the count plus one makes the first egg cost GetPriceForEgg(1), which is the
            // curve at x = 9.
            nextPrice = Balance.GetPriceForEgg(data.AmountOfBoughtEggs + 1);
            priceText.text = GameHelper.FormatPrice(nextPrice, true);
            Refresh();
        }

        private void OnEnable()
        {
            Refresh();
        }

        private void Refresh()
        {
            // OnEnable can fire before Init has set the data.
            if (data == null) return;
            priceText.color = data.IsEnoughtAmbersForRemove(nextPrice) ? white : noAmbersColor;
            gameObject.SetActive(!data.IsEvolutionOnPlanetFinished());
        }

        public void TryBuyEgg()
        {
            // Both this check and the callback's room check must pass. When the callback finds no
            // room, SetNewPrice yields the same price.
            if (!data.IsEnoughtAmbersForRemove(nextPrice)) return;

            successBoughtCallback?.Invoke(nextPrice);
            SetNewPrice();
        }

    }
}
