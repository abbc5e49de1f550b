/*
 * Wraps Unity IAP. It registers three consumables and one non-consumable, starts the store, and
 * turns completed purchases into events: eventBuyCach carries an amount for a consumable, and
 * eventBuyADSSkip fires for the non-consumable. The store controller and extension provider are
 * static, so initialization is shared by every instance. OnInitialized stores both and then calls
 * CheckADSSkip, which on Android reads the non-consumable's receipt and raises eventBuyADSSkip
 * again if it is owned. The buy and restore methods do nothing until initialization has succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using UnityEngine;

using UnityEngine.Purchasing;
// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Both static fields are set only in OnInitialized, and together they make IsInitialized true.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    public static string kProductIDConsumable1 = "lowdonut";
    public static string kProductIDConsumable2 = "midledonut";
    public static string kProductIDConsumable3 = "highdonut";

    public static string kProductIDNonConsumableCustom = "adsoff";

    public static string kProductIDNonConsumable = "nonconsumable";
    public static string kProductIDSubscription = "subscription";
    /// <summary>
    /// Receives 250, 500 or 1000, depending on which consumable was bought.
    /// </summary>
    public event Action<int> eventBuyCach;
    public event Action eventBuyADSSkip;
    private string INAPP_PURCHASE_DATA = "INAPP_PURCHASE_DATA";
    private string purchaseState = "purchaseState";

    static Action<bool> bb;

    public void StartCustom()
    {
        // This checks only the controller, while InitializePurchasing checks both fields through
        // IsInitialized.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }
    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        // Products must be added to the builder before Initialize is called.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(kProductIDConsumable1, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumable2, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumable3, ProductType.Consumable);

        builder.AddProduct(kProductIDNonConsumableCustom, ProductType.NonConsumable);

        // Initialization is asynchronous: this returns at once, and the result arrives later in
        // OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);

        Debug.Log("CheckADSSkip 0");
    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyConsumable1()
    {
        BuyProductID(kProductIDConsumable1);
    }
    public void BuyConsumable2()
    {
        BuyProductID(kProductIDConsumable2);
    }
    
    public void BuyConsumable3()
    {
        BuyProductID(kProductIDConsumable3);
    }

    public void BuyNonConsumable()
    {
        BuyProductID(kProductIDNonConsumableCustom);
    }

    void TestJson()
    {
        var textString = UnityEngine.Object.Instantiate(Resources.Load<TextAsset>("abc")).text;
        var dic = MiniJson.JsonDecode(textString) as Dictionary<string, object>;
        var dicPayLoad = MiniJson.JsonDecode(dic["Payload"].ToString()) as Dictionary<string, object>;
        var dicGooglePlayReceipt = MiniJson.JsonDecode(dicPayLoad["json"].ToString()) as Dictionary<string, object>;
        var dicPayloadData = MiniJson.JsonDecode(dicGooglePlayReceipt[INAPP_PURCHASE_DATA].ToString()) as Dictionary<string, object>;
        var dicPurchaseState = MiniJson.JsonDecode(dicGooglePlayReceipt[purchaseState].ToString()) as Dictionary<string, object>;
    }
    public void CheckADSSkip()
    {
        if (IsInitialized())
        {
            // Fetch the Product reference to the local product catalog
            Product product = m_StoreController.products.WithID(kProductIDNonConsumableCustom);

            if (product != null && product.hasReceipt)
            {
                // The receipt is a JSON object whose Payload field holds a store-specific string.
                var dic = MiniJson.JsonDecode(product.receipt) as Dictionary<string, object>;
                // MiniJson gives null when the receipt is not a JSON object, and nothing is raised
                // in that case.
                if (dic == null)
                    return;
                string Payload = (string)dic["Payload"];

                // On other platforms Payload is read but no event is raised.
                if (Application.platform == RuntimePlatform.Android)
                {
                    // On Android, Payload is itself JSON, and its json field holds the Google Play
                    // purchase JSON that contains purchaseState.
                    var dicPayLoad = MiniJson.JsonDecode(Payload) as Dictionary<string, object>;
                    string Json = (string)dicPayLoad["json"];
                    var dicGooglePlayReceipt = MiniJson.JsonDecode(Json) as Dictionary<string, object>;
                    int value = -1;
                    // NumberStyles.Any with an en-US culture parses the state the same way
                    // whatever the device locale is.
                    int.TryParse(dicGooglePlayReceipt[purchaseState].ToString(), NumberStyles.Any, new CultureInfo("en-US"), out value);
                    // In Google Play purchase data, a purchaseState of 0 means the item is
                    // purchased.
                    if (value == 0)
                    {
                        if (eventBuyADSSkip != null)
                            eventBuyADSSkip();
                    }
                }
            }
        }
    }
    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);
            // If the product is unknown or not available, nothing happens and no callback is
            // raised. Otherwise the outcome arrives in ProcessPurchase or OnPurchaseFailed.
            if (product != null && product.availableToPurchase)
            {
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
            }
        }
        else
        {
        }
    }
    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            return;
        }
        // Restoring runs only on Apple platforms, and the callback ignores its result. Restored
        // transactions come back through ProcessPurchase, which raises the same events as a new
        // purchase.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) => {
            });
        }
        else
        {
        }
    }
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
        // Checks at startup for an ad-skip purchase the player already owns, which does not pass
        // through ProcessPurchase again.
        CheckADSSkip();
    }
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Product ids are compared ordinally, so the match is exact and case-sensitive.
        if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable1, StringComparison.Ordinal))
        {
            if (eventBuyCach != null)
                eventBuyCach(250);
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable2, StringComparison.Ordinal))
        {
            if (eventBuyCach != null)
                eventBuyCach(500);
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable3, StringComparison.Ordinal))
        {
            if (eventBuyCach != null)
                eventBuyCach(1000);
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumableCustom, StringComparison.Ordinal))
        {
            if (eventBuyADSSkip != null)
                eventBuyADSSkip();
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }
        // Complete is returned for every product, unrecognized ones included, which tells Unity
        // IAP that the transaction is finished and nothing remains pending.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Logs the store-specific id, which can differ from the definition id that ProcessPurchase
        // logs.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
