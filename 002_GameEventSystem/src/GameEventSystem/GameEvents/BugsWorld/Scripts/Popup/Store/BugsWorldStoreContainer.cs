/*
 * Runs the BugsWorld diamond store panel. Init gives every element the same purchase handler and
 * keeps the hosting store popup. While the object lives, a coroutine refreshes each element once a
 * second. A purchase removes the element's diamond price; on success it records the spend, plays
 * the bought animation and sound, and adds amber. On failure it re-enables the element, opens the
 * no-diamonds popup and closes the store.
 */
using System.Collections;
using System.Collections.Generic;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
using UnityEngine;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.Store
{
    /// <summary>
    /// Контейнер с элементами магазина изменяющими витрину.
    /// </summary>
    public class BugsWorldStoreContainer : MonoBehaviour
    {
        [SerializeField] private List<BugsWorldStoreElement> shopElements;
        [SerializeField] private SoundName purchaseSound;

        /// <summary>
        /// Kept only so that a failed purchase can close the store it lives in.
        /// </summary>
        private StoreDiamondPopup storeDiamondPopup;

        public void Init(StoreDiamondPopup storeDiamondPopup)
        {
            this.storeDiamondPopup = storeDiamondPopup;
            for (var i = 0; i < shopElements.Count; i++)
            {
                shopElements[i].Init(TryBuyGoods);
            }
        }

        private void Start()
        {
            // Started by name; it loops until the object is destroyed.
            StartCoroutine(nameof(Refresh));
        }

        private IEnumerator Refresh()
        {
            // A single wait object is reused for every one-second pause.
            var wait = new WaitForSeconds(1);
            while (true)
            {
                for (var i = 0; i < shopElements.Count; i++)
                {
                    shopElements[i].Refresh();
                }

                yield return wait;
            }
        }

        private void TryBuyGoods(BugsWorldStoreElement value)
        {
            var diamonds = value.DiamondPrice;
            // The purchase goes ahead only when RemoveMoney reports that the diamonds were taken.
            if (CoreScripts.PlayerData.PlayerData.DataResources.RemoveMoney(diamonds, TypeMoney.Diamond, true, false))
            {
                var bugsWorldData = GameEventSystem.GetGameEventDataAs<BugsWorldDataWrapper>(Core.TypeGameEvent.BugsWorld);
                bugsWorldData.GetStatiscticDataSetter.AddDwSpentDiamonds(diamonds);
                value.AnimateBought(1f);
                SoundController.Play2D(purchaseSound);
                // The amber is computed at purchase time from the event's current per-second rate.
                bugsWorldData.AddAmber(value.AmberValue, false);
            }
            else
            {
                // Clears the element's click lock; otherwise it would stay locked after a failed
                // attempt.
                value.BuyFinished();
                GuiController.Instance.OpenNoDiamondsPopup();
                storeDiamondPopup.Close();
            }
        }

        private void OnDestroy()
        {
            // Ends the refresh loop so it does not outlive the panel.
            StopAllCoroutines();
        }
    }
}
