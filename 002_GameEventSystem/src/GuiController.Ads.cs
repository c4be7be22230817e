/*
 * Opens GuiController's ad and reward popups. Each method instantiates a prefab through OpenPopup,
 * and most hand it a text or data. Reward text is a plus sign, the amount formatted by
 * GameHelper.FormatPrice, a space and the currency's enum name, so 1500 gives "+1.5K " followed by
 * that name.
 */
using System;
using Dordevel;
using Enums;
using GuiScripts.Experimental;
using UnityEngine;

public partial class GuiController
{
    /// <summary>
    /// Both are MessagePopup prefabs, and each is filled with one text through SetData.
    /// </summary>
    [SerializeField] private MessagePopup takeFreeChestGoodsPopupPrefab;
    [SerializeField] private MessagePopup takeDiamondGoodsPopupPrefab;
    [SerializeField] private AdsWarningPopup adsWarningPopupPrefab;
    [SerializeField] private MessagePopup adsLockedPopupPrefab;
    [SerializeField] private VAChestPopup vAChestPopupPrefab;
    [SerializeField] private UpgradeCreaturePopup upgradeCreaturePopupPrefab;
    [SerializeField] private GoldBubbleFreeCreaturePopup goldBubbleFreeCreaturePopupPrefab;

    public void OpenTakeFreeChestGoods(double amount, TypeMoney typeMoney)
    {
        OpenPopup(takeFreeChestGoodsPopupPrefab).SetData(GoodsText(amount, typeMoney));
    }

    public void OpenTakeDiamondGoods(double amount, TypeMoney typeMoney, string key)
    {
        // The translated key comes first, then a colon and the goods text.
        OpenPopup(takeDiamondGoodsPopupPrefab).SetData(Localizator.Translate(key) + ": " + GoodsText(amount, typeMoney));
    }

    public AdsWarningPopup OpenAdsWarningPopup()
    {
        return OpenPopup(adsWarningPopupPrefab);
    }

    public void OpenAdsLockedPopup(TypeAdWarning typeAdWarning)
    {
        OpenPopup(adsLockedPopupPrefab).SetData(Localizator.Translate("Popup.AdsLocked.Text"));
    }

    public void OpenVAChestPopup()
    {
        OpenPopup(vAChestPopupPrefab);
    }

    public void OpenNewCreatureUpgradePopup(Cat creature)
    {
        OpenPopup(upgradeCreaturePopupPrefab).SetCreature(creature);
    }

    /// <summary>The free creature of a region's gold bubble, for a rewarded video; rewardAction gives it.</summary>
    public void OpenGoldBubbleFreeCreaturePopup(int idRegion, Action<int> rewardAction)
    {
        OpenPopup(goldBubbleFreeCreaturePopupPrefab).SetData(idRegion, rewardAction);
    }

    private static string GoodsText(double amount, TypeMoney typeMoney)
    {
        // FormatPrice is called without fraction, so below 1000 the amount is floored: 12.7 gives
        // "+12".
        return "+" + GameHelper.FormatPrice(amount) + " " + typeMoney;
    }
}
