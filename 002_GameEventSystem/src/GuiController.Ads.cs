// SKELETON: to be written
using System;
using Enums;

public partial class GuiController
{
    public void OpenTakeFreeChestGoods(double amount, TypeMoney typeMoney) { throw new System.NotImplementedException(); }
    public void OpenTakeDiamondGoods(double amount, TypeMoney typeMoney, string key) { throw new System.NotImplementedException(); }
    public AdsWarningPopup OpenAdsWarningPopup() { throw new System.NotImplementedException(); }
    public void OpenAdsLockedPopup(TypeAdWarning typeAdWarning) { throw new System.NotImplementedException(); }
    public void OpenVAChestPopup() { throw new System.NotImplementedException(); }
    public void OpenNewCreatureUpgradePopup(Cat creature) { throw new System.NotImplementedException(); }
}
