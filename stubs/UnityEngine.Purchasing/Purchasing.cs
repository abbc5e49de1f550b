// Stand-in for Unity IAP and the store behind it (billing). No store is reached: a purchase
// answers unpaid unless a test's own call sets UnityPurchasing.paying.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UnityEngine.Purchasing {

public enum ProductType { Consumable, NonConsumable }
public enum PurchaseProcessingResult { Complete }
public enum PurchaseFailureReason { PaymentDeclined }
public enum InitializationFailureReason { PurchasingUnavailable }

public class ProductDefinition {
    public string id, storeSpecificId;
    public ProductType type;
}

public class Product {
    public ProductDefinition definition;
    public bool availableToPurchase;
    public string receipt;
    public bool hasReceipt { get { return receipt != null; } }
}

public class ProductCollection {
    public List<Product> all = new List<Product>();
    public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
}

public class PurchaseEventArgs {
    public Product purchasedProduct;
}

public interface IStoreListener {
    void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    void OnInitializeFailed(InitializationFailureReason error);
    PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
    void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
}

public interface IStoreController {
    ProductCollection products { get; }
    void InitiatePurchase(Product product);
}

public interface IExtensionProvider {
    T GetExtension<T>();
}

public interface IAppleExtensions {
    void RestoreTransactions(Action<bool> callback);
}

public class StandardPurchasingModule {
    public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
}

public class ConfigurationBuilder {
    internal readonly ProductCollection products = new ProductCollection();
    /// <summary>
    /// The module argument is ignored here, whereas in Unity IAP it supplies the store that the
    /// builder configures.
    /// </summary>
    public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
    public ConfigurationBuilder AddProduct(string id, ProductType type) {
        products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id, type = type }, availableToPurchase = true });
        return this;
    }
}

public static class UnityPurchasing {
    // Set by a test's own call only: the store then takes payment.
    public static bool paying;

    /// <summary>
    /// Calls OnInitialized before returning and never OnInitializeFailed, whereas Unity IAP
    /// initializes asynchronously and can report failure.
    /// </summary>
    public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
        Store store = new Store { listener = listener, products = builder.products };
        listener.OnInitialized(store, store);
    }
}

class Store : IStoreController, IExtensionProvider, IAppleExtensions {
    internal IStoreListener listener;
    public ProductCollection products { get; internal set; }
    public T GetExtension<T>() { return (T)(object)this; }

    // A paid product gets a receipt in the Google Play form, its purchase data a JSON string.
    public void InitiatePurchase(Product product) {
        if (!UnityPurchasing.paying) {
            listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            return;
        }
        string transaction = Guid.NewGuid().ToString();
        string data = JsonSerializer.Serialize(new { orderId = transaction, productId = product.definition.id, purchaseState = 0 });
        string payload = JsonSerializer.Serialize(new { json = data, signature = "" });
        product.receipt = JsonSerializer.Serialize(new { Store = "GooglePlay", TransactionID = transaction, Payload = payload });
        listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
    }

    /// <summary>
    /// Replays each non-consumable that got a receipt in this run, then reports success, whereas
    /// the App Store restore asks Apple for past purchases.
    /// </summary>
    public void RestoreTransactions(Action<bool> callback) {
        foreach (Product product in products.all.Where(p => p.definition.type == ProductType.NonConsumable && p.hasReceipt))
            listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
        callback(true);
    }
}

public static class MiniJson {
    // Objects as Dictionary<string, object>, arrays as List<object>; null where the text is no JSON.
    public static object JsonDecode(string json) {
        try {
            using (JsonDocument document = JsonDocument.Parse(json))
                return Decode(document.RootElement);
        } catch (JsonException) {
            return null;
        }
    }

    static object Decode(JsonElement element) {
        long number;
        switch (element.ValueKind) {
            case JsonValueKind.Object: return element.EnumerateObject().ToDictionary(p => p.Name, p => Decode(p.Value));
            case JsonValueKind.Array: return element.EnumerateArray().Select(Decode).ToList();
            case JsonValueKind.String: return element.GetString();
            case JsonValueKind.Number: return element.TryGetInt64(out number) ? number : (object)element.GetDouble();
            case JsonValueKind.True: return true;
            case JsonValueKind.False: return false;
            default: return null;
        }
    }
}
}
