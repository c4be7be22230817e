
/*
 * Shares the event from the info popup. The message is the translated share text followed by the
 * Google Play and App Store links, one per line, and the image is the preview sprite's texture.
 * When the share callback runs, only the global sharing counter and the event share count go up;
 * no currency is granted here.
 */
namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup
{
    using CoreScripts.PlayerData;
    using global::GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
    using IDCheckerInternalDordevel.BundleData;
    using Dordevel;
    using UnityEngine;
    using UnityEngine.UI;

    public class BugsWorldInfoEventPopup : ScaleGrowUpAnimationPopup
    {
        [SerializeField] private Image shareImagePreview;

        public void PressConfirmShare()
        {
            var linkAndroid = LinkList.GetLink(TypeLink.ShareLink, Platform.GooglePlay);
            var linkIOS = LinkList.GetLink(TypeLink.ShareLink, Platform.AppStore);
            var shareMessage = $"{"BugsEvent.EndEventPopup.ShareMessage".Translate()}\n{linkAndroid}\n{linkIOS}";

            ShareManager.Share("", shareMessage, shareImagePreview.sprite.texture, () =>
            {
                PlayerData.DataStatistic.PlayerStatisticData.ValueOfAmountSharing++;
                GameEventSystem.GetGameEventDataAs<BugsWorldDataWrapper>(Core.TypeGameEvent.BugsWorld)
                    .GetStatiscticDataSetter.AddDwEventShareCount();
            });
        }
    }
}
