// Stand-in for Unity IAP (UnityEngine.Purchasing): the catalog built with ConfigurationBuilder, the store
// that UnityPurchasing.Initialize connects to the game's IStoreListener, and its products. The store
// takes no payment: every purchase the game starts is answered unpaid through OnPurchaseFailed. Only a
// test's own call to UnityPurchasing.CompletePurchaseForTest delivers a paid purchase.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable
    }

    public enum InitializationFailureReason
    {
        NoProductsAvailable
    }

    public enum PurchaseFailureReason
    {
        ProductUnavailable,
        PaymentDeclined
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public class ProductDefinition
    {
        internal ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }

        public string id { get; private set; }
        internal ProductType type { get; private set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
            availableToPurchase = true;
        }

        public ProductDefinition definition { get; private set; }
        public bool availableToPurchase { get; private set; }

        /// <summary>
        /// The store's receipt of the last paid purchase; null while none was paid.
        /// </summary>
        public string receipt { get; internal set; }
    }

    public class ProductCollection
    {
        private readonly List<Product> products = new List<Product>();

        internal ProductCollection(IEnumerable<ProductDefinition> definitions)
        {
            foreach (ProductDefinition definition in definitions)
            {
                products.Add(new Product(definition));
            }
        }

        /// <summary>
        /// The product with this id, or null when the catalog has none.
        /// </summary>
        public Product WithID(string id)
        {
            return products.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; private set; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    /// <summary>
    /// The store module; this stand-in has one store, the one that answers unpaid.
    /// </summary>
    public class StandardPurchasingModule
    {
        private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        private StandardPurchasingModule()
        {
        }

        public static StandardPurchasingModule Instance()
        {
            return instance;
        }
    }

    /// <summary>
    /// Collects the catalog's products for UnityPurchasing.Initialize.
    /// </summary>
    public class ConfigurationBuilder
    {
        private readonly List<ProductDefinition> products = new List<ProductDefinition>();

        private ConfigurationBuilder()
        {
        }

        internal IEnumerable<ProductDefinition> Definitions { get { return products; } }

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        /// <summary>
        /// Adds a product to the catalog; a second product with the same id replaces the first.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.RemoveAll(p => p.id == id);
            products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        private static StoreController current;

        /// <summary>
        /// Builds the store's catalog from the builder and hands the listener its controller through
        /// OnInitialized, or OnInitializeFailed when the catalog is empty.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            List<ProductDefinition> definitions = new List<ProductDefinition>(builder.Definitions);
            if (definitions.Count == 0)
            {
                Console.WriteLine("[Purchasing] initialize failed: " + InitializationFailureReason.NoProductsAvailable);
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }

            current = new StoreController(listener, new ProductCollection(definitions));
            Console.WriteLine("[Purchasing] initialized with " + definitions.Count + " products");
            listener.OnInitialized(current, current);
        }

        /// <summary>
        /// For tests only: delivers a paid purchase of the product to the listener of the last
        /// initialization, with a fresh receipt, and returns what the listener answered. Throws when
        /// the store is not initialized or the catalog has no such product.
        /// </summary>
        public static PurchaseProcessingResult CompletePurchaseForTest(string productId)
        {
            if (current == null)
            {
                throw new InvalidOperationException("UnityPurchasing is not initialized");
            }
            Product product = current.products.WithID(productId);
            if (product == null)
            {
                throw new ArgumentException("no product " + productId + " in the catalog", "productId");
            }
            return current.DeliverPaid(product);
        }
    }

    /// <summary>
    /// The store behind the controller: it knows the catalog and answers every purchase unpaid.
    /// </summary>
    internal class StoreController : IStoreController, IExtensionProvider, IAppleExtensions
    {
        private readonly IStoreListener listener;

        internal StoreController(IStoreListener listener, ProductCollection products)
        {
            this.listener = listener;
            this.products = products;
        }

        public ProductCollection products { get; private set; }

        public void InitiatePurchase(Product product)
        {
            Product known = product == null ? null : products.WithID(product.definition.id);
            PurchaseFailureReason reason = known == null || !known.availableToPurchase
                ? PurchaseFailureReason.ProductUnavailable
                : PurchaseFailureReason.PaymentDeclined;
            Console.WriteLine("[Purchasing] purchase of " + (product == null ? "(none)" : product.definition.id) + " not paid: " + reason);
            listener.OnPurchaseFailed(known ?? product, reason);
        }

        public T GetExtension<T>()
        {
            return this is T extension ? extension : default(T);
        }

        /// <summary>
        /// Every product is consumable, so there is nothing to restore; the restore succeeds at once.
        /// </summary>
        public void RestoreTransactions(Action<bool> callback)
        {
            callback(true);
        }

        internal PurchaseProcessingResult DeliverPaid(Product product)
        {
            product.receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"" + Guid.NewGuid().ToString("N") + "\",\"Payload\":\"" + product.definition.id + "\"}";
            Console.WriteLine("[Purchasing] purchase of " + product.definition.id + " paid (test)");
            return listener.ProcessPurchase(new PurchaseEventArgs(product));
        }
    }
}
