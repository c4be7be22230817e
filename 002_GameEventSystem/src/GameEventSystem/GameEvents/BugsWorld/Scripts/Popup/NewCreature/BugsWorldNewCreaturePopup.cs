/*
 * Announces a newly obtained creature. It plays a sound, shows the creature's skin and the amber
 * gained, and updates the scroll strip. After the open animation ends, it pulses the creature
 * image.
 */
using DG.Tweening;
using GameEventSystem.GameEvents.WorldOfRaptors.Scripts.DB;
using GameEventSystem.Shared;
using UnityEngine;
using UnityEngine.UI;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.NewCreature
{
    public class BugsWorldNewCreaturePopup : FallAnimationPopup
    {
        [SerializeField] private Image imageCreature;
        [SerializeField] private SoundName openNewCreatureSound;
        [SerializeField] private CreatureScrollItem[] scrollItems;
        [SerializeField] private EventCreatureDB creaturesDB;
        [SerializeField] private Text amberText;

        public void SetCreatureInfo(int index, double amberCount)
        {
            SoundController.Play2D(openNewCreatureSound);
            imageCreature.sprite = creaturesDB[index].Skin;
            amberText.text = $"+{GameHelper.FormatPrice(amberCount)}";
            
            // Item i takes creaturesDB[i], so the database needs at least as many entries as there
            // are scroll items.
            for (int i = 0; i < scrollItems.Length; i++)
            {
                // For index 2, items 0 to 2 get true as the first flag and only item 2 gets true
                // as the second; later items get false for both.
                scrollItems[i].SetNewItem(creaturesDB[i].Skin, i <= index, i == index);
            }
        }

        protected override void OnOpenWindowComplete()
        {
            base.OnOpenWindowComplete();
            // The sequence (shrink to 0.9 in 0.4 s, then back in 0.4 s) runs 4 times, yoyo
            // alternating direction, for about 3.2 s in total.
            var sequence = DOTween.Sequence().SetLoops(4, LoopType.Yoyo);
            sequence.Append(imageCreature.transform.DOScale(Vector3.one * 0.9f, 0.4f));
            sequence.Append(imageCreature.transform.DOScale(Vector3.one, 0.4f));
        }
    }
}
