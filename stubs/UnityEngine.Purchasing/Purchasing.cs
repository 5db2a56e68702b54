// Stand-in for Unity IAP (UnityEngine.Purchasing): products, the store listener/controller interfaces and
// UnityPurchasing.Initialize. There is no store: a purchase is declined (OnPurchaseFailed with PaymentDeclined) on the
// next frame, unless a test has called UnityPurchasing.ApproveNextPurchaseForTest(), in which case the next purchase
// gets a receipt and goes to ProcessPurchase. Callbacks arrive on a later frame, as from a real store.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
        void InitiatePurchase(string productId);
        void ConfirmPendingPurchase(Product product);
    }

    public interface IStoreExtension { }
    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
    public interface IGooglePlayStoreExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
    public interface IPurchasingModule { }

    public static class GooglePlay { public const string Name = "GooglePlay"; }
    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class MacAppStore { public const string Name = "MacAppStore"; }
    public static class AmazonApps { public const string Name = "AmazonAppStore"; }

    public class ProductDefinition
    {
        public ProductDefinition(string id, string storeSpecificId, ProductType type) { this.id = id; this.storeSpecificId = storeSpecificId; this.type = type; }
        public ProductDefinition(string id, ProductType type) : this(id, id, type) { }
        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }
        public bool enabled { get { return true; } }
    }

    public class ProductMetadata
    {
        public ProductMetadata(string priceString, string title, string description, string currencyCode, decimal localizedPrice)
        {
            localizedPriceString = priceString; localizedTitle = title; localizedDescription = description; isoCurrencyCode = currencyCode; this.localizedPrice = localizedPrice;
        }
        public string localizedPriceString { get; }
        public string localizedTitle { get; }
        public string localizedDescription { get; }
        public string isoCurrencyCode { get; }
        public decimal localizedPrice { get; }
    }

    public class Product
    {
        /// <summary>
        /// Metadata here has an empty price string, the product id as title, no currency code and a
        /// price of 0, where Unity IAP fills it from the store's product listing.
        /// </summary>
        internal Product(ProductDefinition definition) { this.definition = definition; metadata = new ProductMetadata("", definition.id, "", "", 0m); }
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        /// <summary>
        /// Always true here; in Unity IAP a product the store did not return or cannot sell reports
        /// false.
        /// </summary>
        public bool availableToPurchase { get { return true; } }
        public string transactionID { get; internal set; }
        public string receipt { get; internal set; }
        public bool hasReceipt { get { return !string.IsNullOrEmpty(receipt); } }
    }

    public class ProductCollection
    {
        readonly List<Product> m_products;
        internal ProductCollection(List<Product> products) { m_products = products; }
        public Product[] all { get { return m_products.ToArray(); } }
        public HashSet<Product> set { get { return new HashSet<Product>(m_products); } }
        public Product WithID(string id) { return m_products.Find(p => p.definition.id == id); }
        public Product WithStoreSpecificID(string id) { return m_products.Find(p => p.definition.storeSpecificId == id); }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
        public Product purchasedProduct { get; }
    }

    /// <summary>Store-specific product ids: product id -> store names.</summary>
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly Dictionary<string, string> m_ids = new Dictionary<string, string>();
        public void Add(string id, params string[] stores) { foreach (string s in stores) m_ids[s] = id; }
        internal string SpecificIDForStore(string store, string fallback) { return m_ids.TryGetValue(store, out string id) ? id : fallback; }
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return m_ids.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        static readonly StandardPurchasingModule s_instance = new StandardPurchasingModule();
        public static StandardPurchasingModule Instance() { return s_instance; }
        public string storeName { get { return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer ? AppleAppStore.Name : GooglePlay.Name; } }
    }

    public class ConfigurationBuilder
    {
        readonly StandardPurchasingModule m_module;
        ConfigurationBuilder(StandardPurchasingModule module) { m_module = module; }
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            // Modules after the first are ignored, and a first module other than
            // StandardPurchasingModule is swapped for the shared instance; Unity IAP configures
            // all the modules it is given.
            return new ConfigurationBuilder(first as StandardPurchasingModule ?? StandardPurchasingModule.Instance());
        }
        public HashSet<ProductDefinition> products { get; } = new HashSet<ProductDefinition>();
        public ConfigurationBuilder AddProduct(string id, ProductType type) { return AddProduct(id, type, null); }
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products.RemoveWhere(p => p.id == id);
            products.Add(new ProductDefinition(id, storeIDs == null ? id : storeIDs.SpecificIDForStore(m_module.storeName, id), type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        static bool s_approveNext;

        /// <summary>Hands the listener, on a later frame, a controller over the builder's products (none: failure).</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var products = new List<Product>();
            foreach (ProductDefinition d in builder.products) products.Add(new Product(d));
            Store.Later(() =>
            {
                if (products.Count == 0) listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                else { var store = new Store(listener, products); listener.OnInitialized(store, store); }
            });
        }

        /// <summary>For tests only (nothing in the game or the host calls it): the next purchase is paid.</summary>
        public static void ApproveNextPurchaseForTest() { s_approveNext = true; }
        internal static bool TakeApproval() { bool a = s_approveNext; s_approveNext = false; return a; }
    }

    /// <summary>The controller and extensions handed to the listener.</summary>
    sealed class Store : IStoreController, IExtensionProvider, IAppleExtensions, IGooglePlayStoreExtensions
    {
        readonly IStoreListener m_listener;
        readonly ProductCollection m_products;
        readonly HashSet<Product> m_pending = new HashSet<Product>();

        public Store(IStoreListener listener, List<Product> products) { m_listener = listener; m_products = new ProductCollection(products); }
        public ProductCollection products { get { return m_products; } }
        public T GetExtension<T>() where T : IStoreExtension { return this is T t ? t : default(T); }
        /// <summary>
        /// Reports success on a later frame without handing any earlier purchase to ProcessPurchase
        /// again; in Unity IAP a restore delivers previously bought non-consumables and
        /// subscriptions to ProcessPurchase.
        /// </summary>
        public void RestoreTransactions(Action<bool> callback) { Later(() => callback(true)); }

        public void InitiatePurchase(string productId) { InitiatePurchase(m_products.WithID(productId)); }
        public void InitiatePurchase(Product product)
        {
            if (product == null) return;
            if (m_pending.Contains(product)) { Later(() => m_listener.OnPurchaseFailed(product, PurchaseFailureReason.ExistingPurchasePending)); return; }
            if (!UnityPurchasing.TakeApproval()) { Later(() => m_listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined)); return; }
            string tx = Guid.NewGuid().ToString("N");
            string purchase = "{\"orderId\":\"" + tx + "\",\"packageName\":\"" + Application.identifier + "\",\"productId\":\"" + product.definition.storeSpecificId
                + "\",\"purchaseTime\":" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + ",\"purchaseState\":0,\"purchaseToken\":\"" + tx + "\"}";
            string payload = "{\"json\":" + Quote(purchase) + ",\"signature\":\"\"}";
            product.transactionID = tx;
            // The receipt always names GooglePlay and has an empty signature, even where storeName
            // is AppleAppStore; Unity IAP receipts name the store that sold the product, and
            // Google Play payloads carry a signature.
            product.receipt = "{\"Store\":\"" + GooglePlay.Name + "\",\"TransactionID\":\"" + tx + "\",\"Payload\":" + Quote(payload) + "}";
            m_pending.Add(product);
            Later(() => { if (m_listener.ProcessPurchase(new PurchaseEventArgs(product)) == PurchaseProcessingResult.Complete) m_pending.Remove(product); });
        }
        public void ConfirmPendingPurchase(Product product) { m_pending.Remove(product); }
        static string Quote(string s) { return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""; }

        // Like Unity IAP, a hidden object kept across scene loads delivers the callbacks on the next frame.
        static Runner s_runner;
        internal static void Later(Action a)
        {
            if (s_runner == null)
            {
                var go = new GameObject("IAPUtil") { hideFlags = HideFlags.HideAndDontSave };
                Object.DontDestroyOnLoad(go);
                s_runner = go.AddComponent<Runner>();
            }
            s_runner.queue.Add(a);
        }
        sealed class Runner : MonoBehaviour
        {
            internal readonly List<Action> queue = new List<Action>();
            void Update()
            {
                Action[] due = queue.ToArray();
                queue.Clear();
                foreach (Action a in due)
                    try { a(); } catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}
