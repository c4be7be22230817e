/*
 * One diamond-store offer that sells amber for a fixed diamond price. The amber amount is the
 * event's current amber per second times this element's factor, so it changes as the rate changes
 * and is redrawn on every Refresh. Select is guarded by a flag that blocks repeat clicks until
 * BuyFinished or AnimateFinished clears it.
 */
using System;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
using UnityEngine;
using UnityEngine.UI;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.Store
{
    /// <summary>
    /// Элемент магазина изменяющий витрину.
    /// </summary>
    public class BugsWorldStoreElement : ShopElement
    {
        [Header("Data of shop element")] 
        [SerializeField] private int diamondPrice;
        [SerializeField] private int factor;
        
        [Header("Another links")] 
        [SerializeField] private Text diamondPriceText;
        [SerializeField] private Text amberCountText;
        [SerializeField] private Image buyButtonBackImage;
        [SerializeField] private Sprite lockedButtonSprite;
        [SerializeField] private Sprite unlockedButtonSprite;
        [SerializeField] private Button buyButtonComponent;

        /// <summary>
        /// Set by Select and cleared by BuyFinished, so only one purchase attempt is in flight at a
        /// time.
        /// </summary>
        private bool disabled;
        public event Action<BugsWorldStoreElement> OnClicked;

        /// <summary>
        /// Reads the live rate on every access; for example, 12.5 per second with factor 60 gives
        /// 750.
        /// </summary>
        public double AmberValue => (double) GameEventSystem
            .GetGameEventDataAs<BugsWorldDataWrapper>(Core.TypeGameEvent.BugsWorld).AmberPerSecond * factor;

        public int DiamondPrice => diamondPrice;

        public void Init(Action<BugsWorldStoreElement> onClick)
        {
            diamondPriceText.text = GameHelper.FormatPrice(diamondPrice);
            // Each Init call adds another subscription, so the handler runs once per Init call on
            // every click.
            OnClicked += onClick;
            Refresh();
        }

        public override void Refresh()
        {
            // Refresh always re-enables the button's sprite and component, whatever the click-lock
            // flag says.
            SetEnabled(true);
            // Math.Round defaults to rounding half to even, so 2.5 shows as 2 and 3.5 as 4.
            amberCountText.text = GameHelper.FormatPrice(Math.Round(AmberValue), false);
        }

        private void SetEnabled(bool enabled)
        {
            buyButtonBackImage.sprite = enabled ? unlockedButtonSprite : lockedButtonSprite;
            buyButtonComponent.enabled = enabled;
        }

        public void BuyFinished()
        {
            disabled = false;
        }
        
        protected override void AnimateFinished()
        {
            // Hides the highlight and lifts the click lock once the bought animation ends.
            highlightImage.alpha = 0;
            BuyFinished();
        }

        public override void Select()
        {
            if (disabled)
            {
                return;
            }

            // The lock is set before the handler is invoked, so clicks during the purchase are
            // ignored.
            disabled = true;
            OnClicked?.Invoke(this);
        }
    }
}
