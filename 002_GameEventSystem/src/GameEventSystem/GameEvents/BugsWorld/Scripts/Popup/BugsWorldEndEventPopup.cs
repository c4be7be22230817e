
/*
 * Runs the end-of-event popup, which has two overlaid panels: the first part, and a share panel
 * that cross-fades over it. One value from 0 to 1 drives both panels through ChangePartOfWindow.
 * That value is set directly in the editor, and by 0.4 s DOTween tweens from PressShare and
 * PressCloseShareWindow. PressConfirmShare hides the share button and starts a platform share.
 * Only when the share callback runs does it grant the share price and bump the global and event
 * share counters.
 */
namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup
{
    using System;
    using CoreScripts.PlayerData;
    using DG.Tweening;
    using global::GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
    using IDCheckerInternalDordevel.BundleData;
    using Dordevel;
    using UnityEngine;
    using UnityEngine.UI;

    public class BugsWorldEndEventPopup : FallAnimationPopup
    {
        [SerializeField] private CanvasGroup firstPartOfPopup;
        [SerializeField] private CanvasGroup secondPartOfPopup;
        [SerializeField] private Button okButton;
        [SerializeField] private GameObject shareButton;
        [SerializeField] private Image shareImageSmallPreview;
        [SerializeField] private Image shareImageBigPreview;
        [Range(0f, 1f)] [SerializeField] private float changePartOfWindow;
        [SerializeField] private GameObject diamondRewardObject;
        [SerializeField] private RectTransform messageTextTransform;

        private void OnValidate()
        {
            // Applies the inspector slider while editing, so the prefab preview shows the same
            // blend the tween would produce.
            ChangePartOfWindow(changePartOfWindow);
        }

        public void SetData(int timesOfCompletion)
        {
            // With one completion or none, the diamond reward stays visible and the message keeps its
            // prefab position.
            if (timesOfCompletion <= 1)
            {
                return;
            }
            diamondRewardObject.SetActive(false);
            messageTextTransform.anchoredPosition = messageTextTransform.anchoredPosition.SetY(-59);
        }

        public void ChangePartOfWindow(float value)
        {
            changePartOfWindow = value;
            // The two alphas always sum to 1; for example, 0.3 gives the first part 0.7 and the
            // share part 0.3.
            firstPartOfPopup.alpha = 1 - value;
            secondPartOfPopup.alpha = value;
            // The OK button is enabled only when the value is at most 0 or at least 0.9, so it is
            // off for most of a fade (for example, 0.5 disables it).
            okButton.enabled = !(value > 0) || !(value < 0.9f);
        }
        
        public void PressShare()
        {
            // The share panel is activated before the tween so its fade-in is visible; the first
            // part is deactivated only once the value reaches 1.
            secondPartOfPopup.gameObject.SetActive(true);

            DOVirtual.Float(0, 1, 0.4f, ChangePartOfWindow)
                .OnComplete(() => { firstPartOfPopup.gameObject.SetActive(false); });
        }

        public void PressConfirmShare()
        {
            PressCloseShareWindow();
            shareButton.SetActive(false);
            PressCloseShareWindow();

            // The price is looked up now, but it is paid out only inside the share callback, so a
            // share that never completes gives nothing.
            var sharePrice = StoreItems.GetByNameKey("sharePrice");
            var linkAndroid = LinkList.GetLink(TypeLink.ShareLink, Platform.GooglePlay);
            var linkIOS = LinkList.GetLink(TypeLink.ShareLink, Platform.AppStore);
            var shareMessage = $"{"BugsEvent.EndEventPopup.ShareMessage".Translate()}\n{linkAndroid}\n{linkIOS}";

            ShareManager.Share("", shareMessage, shareImageBigPreview.sprite.texture, () =>
            {
                PlayerData.DataResources.AddMoney(sharePrice.CountGoods, sharePrice.TypeMoney);
                PlayerData.DataStatistic.PlayerStatisticData.ValueOfAmountSharing++;
                GameEventSystem.GetGameEventDataAs<BugsWorldDataWrapper>(Core.TypeGameEvent.BugsWorld)
                    .GetStatiscticDataSetter.AddDwEventShareCount();
            });
        }

        public void PressCloseShareWindow()
        {
            firstPartOfPopup.gameObject.SetActive(true);

            // This mirrors PressShare: it fades back to 0 and deactivates the share panel only
            // after the fade ends.
            DOVirtual.Float(1, 0, 0.4f, ChangePartOfWindow)
                .OnComplete(() => { secondPartOfPopup.gameObject.SetActive(false); });
        }
    }
}
