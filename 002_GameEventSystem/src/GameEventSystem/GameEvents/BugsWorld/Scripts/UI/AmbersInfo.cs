/*
 * Keeps the event header's amber total and amber-per-second labels current. Awake fetches the
 * shared event data, subscribes to amber gains, losses and rate changes, and draws both labels
 * once. OnDestroy removes the same three handlers. The store buttons and plus icon are turned off
 * whenever production is zero or the limit on bought first bugs is reached.
 */
using UnityEngine;
using UnityEngine.UI;

using GameEventSystem.Core;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.UI
{
    public class AmbersInfo : MonoBehaviour
    {
        [SerializeField] private Text nowAmberInfoText = null;
        [SerializeField] private Text ambersPerSecondInfoText = null;

        [SerializeField] private GameObject storePlus = null;
        [SerializeField] private Button storeButton = null;
        [SerializeField] private Button storeButton2 = null;

        private BugsWorldDataWrapper data;

        private void Awake()
        {
            data = GameEventSystem.GetGameEventDataAs<BugsWorldDataWrapper>(TypeGameEvent.BugsWorld);
            data.OnAddAmbersEvent += AmberAmountChanged;
            data.OnRemoveAmbersEvent += AmberAmountChanged;
            data.AmberPerSecond.OnAmberPerSecondChangedEvent += RefreshAmbersPerSecond;

            RefreshAmbers();
            RefreshAmbersPerSecond();
        }

        /// <summary>
        /// The delta is ignored; the label is redrawn from the stored total.
        /// </summary>
        private void AmberAmountChanged(double delta)
        {
            RefreshAmbers();
        }

        private void RefreshAmbers()
        {
            nowAmberInfoText.text = GameHelper.FormatPrice(data.Amber, true);
        }

        private void RefreshAmbersPerSecond()
        {
            // The store stays off while nothing is produced or no more first bugs can be bought.
            if(data.AmberPerSecond == 0 || data.IsAmountOfBoughtFirstBugsMax())
            {
                storeButton.enabled = false;
                storeButton2.enabled = false;
                storePlus.SetActive(false);
            }
            else
            {
                storeButton.enabled = true;
                storeButton2.enabled = true;
                storePlus.SetActive(true);
            }
            // The rate label is redrawn whether or not the buttons changed.
            ambersPerSecondInfoText.text = GameHelper.FormatPrice(data.AmberPerSecond, true);
        }

        void OnDestroy()
        {
            data.OnAddAmbersEvent -= AmberAmountChanged;
            data.OnRemoveAmbersEvent -= AmberAmountChanged;
            data.AmberPerSecond.OnAmberPerSecondChangedEvent -= RefreshAmbersPerSecond;
            data = null;
        }
    }
}
