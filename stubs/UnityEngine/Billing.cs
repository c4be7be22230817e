// Stand-in for Unity IAP's billing (UnityEngine.Purchasing), the app-store purchase service: the members the game
// calls, with no store behind them. Every purchase answers unpaid (OnPurchaseFailed, PaymentDeclined),
// unless a test's own call PurchasingStandIn.SetPurchase(productId) has set that product's next purchase
// as paid: then ProcessPurchase is called with it. Answers come at once. See README "Stand-ins".
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        PaymentDeclined,
        UserCancelled,
        Unknown
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }

        public string id { get; private set; }

        public ProductType type { get; private set; }
    }

    public class Product
    {
        public Product(ProductDefinition definition)
        {
            this.definition = definition;
        }

        public ProductDefinition definition { get; private set; }
    }

    public class PurchaseEventArgs
    {
        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; private set; }
    }

    public interface IPurchasingModule
    {
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);

        void OnInitializeFailed(InitializationFailureReason error);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent);

        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        /// <summary>
        /// Returns a new module on each call, unlike Unity IAP, whose Instance gives one shared
        /// module.
        /// </summary>
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> Products = new List<ProductDefinition>();

        /// <summary>
        /// The modules passed are ignored, unlike Unity IAP, which sets up its stores from them;
        /// the builder only collects products.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            Products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // OnInitializeFailed is never called here, whatever the products, unlike Unity IAP,
            // which can report a failed initialisation.
            listener.OnInitialized(new PurchasingStandIn.Controller(listener, builder.Products), new PurchasingStandIn.Extensions());
        }
    }

    /// <summary>Stand-in only: what a test sets, and the store controller that answers.</summary>
    public static class PurchasingStandIn
    {
        private static readonly HashSet<string> paid = new HashSet<string>();

        /// <summary>For a test's own call only: the next purchase of the product is paid.</summary>
        public static void SetPurchase(string productId)
        {
            paid.Add(productId);
        }

        internal class Extensions : IExtensionProvider
        {
        }

        internal class Controller : IStoreController
        {
            private readonly IStoreListener listener;
            private readonly List<ProductDefinition> products;

            public Controller(IStoreListener listener, List<ProductDefinition> products)
            {
                this.listener = listener;
                this.products = products;
            }

            public void InitiatePurchase(string productId)
            {
                ProductDefinition definition = products.Find(x => x.id == productId);
                Product product = new Product(definition ?? new ProductDefinition(productId, ProductType.Consumable));
                if (definition != null && paid.Remove(productId))
                {
                    // The result of ProcessPurchase is ignored, so Pending keeps nothing pending,
                    // unlike Unity IAP, where the purchase waits for ConfirmPendingPurchase.
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                    return;
                }
                listener.OnPurchaseFailed(product, definition == null ? PurchaseFailureReason.PurchasingUnavailable : PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
