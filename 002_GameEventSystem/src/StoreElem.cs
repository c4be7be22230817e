using System;
using CoreScripts.PlayerData;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// A product of the app store in a store or offer popup. Its button calls Buy, which buys the product
/// through Unity IAP; a paid purchase pays the product's goods and raises PurchasedEvent. An unpaid one
/// changes nothing.
/// </summary>
public class StoreElem : MonoBehaviour, IStoreListener
{
    [SerializeField] private string productId = "";
    [SerializeField] private TypeMoney typeMoney;
    [SerializeField] private double countGoods;

    public event Action PurchasedEvent;

    private IStoreController controller;

    public void Buy()
    {
        if (controller == null)
        {
            UnityPurchasing.Initialize(this, ConfigurationBuilder.Instance(StandardPurchasingModule.Instance()).AddProduct(productId, ProductType.Consumable));
            return;
        }
        controller.InitiatePurchase(productId);
    }

    public void OnInitialized(IStoreController storeController, IExtensionProvider extensions)
    {
        controller = storeController;
        controller.InitiatePurchase(productId);
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Store unavailable: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent)
    {
        PlayerData.DataResources.AddMoney(countGoods, typeMoney, true);
        PlayerData.Save(true);
        PurchasedEvent?.Invoke();
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("Purchase of " + product.definition.id + " failed: " + failureReason);
    }
}
