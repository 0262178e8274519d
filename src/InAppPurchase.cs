/*
 * Connects a Unity component to the OpenIAB billing plugin to sell and restore one ad-removal
 * product. Awake subscribes the private handlers to the plugin's static events, and OnDestroy
 * unsubscribes the same set, so the plugin's callbacks drive every later step. Start maps the
 * product id for the iOS and Google Play stores and calls init. Billing support then triggers an
 * inventory query, and a completed purchase, restored transaction or consumed purchase of the
 * product ends in UpdateRestoredInfo, which saves the ad-off flag and hides the banner. The
 * _processingPayment and Restored fields carry state between calls from outside and the later
 * callbacks.
 */
using System;
using System.Text;
using OnePF;
using UnityEngine;

public class InAppPurchase : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so a second instance that wakes later overwrites it.
    /// </summary>
    public static InAppPurchase Inst;
    /// <summary>
    /// Set true when the ad-removal product is found owned in inventory or comes back in a restore.
    /// _OnRestoreSucceeded and _OnRestoreFailed report it as the restore outcome, and nothing shown
    /// sets it back to false.
    /// </summary>
    internal bool Restored;
    /// <summary>
    /// Blocks PurchasePack while a purchase is pending. It is cleared by purchase success or
    /// failure, a matching restored transaction, or a restore failure.
    /// </summary>
    internal bool _processingPayment = false;
    internal GameObject _loader;

    /// <summary>
    /// PurchasePack indexes this array, so index 0 buys the ad-removal pack and any other index
    /// throws IndexOutOfRangeException.
    /// </summary>
    internal string[] sosremoveadspack = new string[]
    {
        "sosremoveadspack"
    };

    #region Realisation

    private void Awake()
    {
        Inst = this;
        // Subscribing in Awake puts the handlers in place before Start calls OpenIAB.init, so no
        // plugin event can arrive unhandled.
        OpenIABEventManager.billingSupportedEvent += _OnBillingSupported;
        OpenIABEventManager.billingNotSupportedEvent += _OnBillingNotSupported;
        OpenIABEventManager.queryInventorySucceededEvent += _MyQueryInventorySucceeded;
        OpenIABEventManager.queryInventoryFailedEvent += _OnQueryInventoryFailed;
        OpenIABEventManager.purchaseSucceededEvent += _OnPurchaseSucceded;
        OpenIABEventManager.purchaseFailedEvent += _OnPurchaseFailed;
        OpenIABEventManager.consumePurchaseSucceededEvent += _OnConsumePurchaseSucceeded;
        OpenIABEventManager.consumePurchaseFailedEvent += _OnConsumePurchaseFailed;
        OpenIABEventManager.transactionRestoredEvent += _OnTransactionRestored;
        OpenIABEventManager.restoreSucceededEvent += _OnRestoreSucceeded;
        OpenIABEventManager.restoreFailedEvent += _OnRestoreFailed;
    }

    private void OnDestroy()
    {
        // Removes exactly the handlers added in Awake, so the static events keep no reference to a
        // destroyed component.
        OpenIABEventManager.billingSupportedEvent -= _OnBillingSupported;
        OpenIABEventManager.billingNotSupportedEvent -= _OnBillingNotSupported;
        OpenIABEventManager.queryInventorySucceededEvent -= _MyQueryInventorySucceeded;
        OpenIABEventManager.queryInventoryFailedEvent -= _OnQueryInventoryFailed;
        OpenIABEventManager.purchaseSucceededEvent -= _OnPurchaseSucceded;
        OpenIABEventManager.purchaseFailedEvent -= _OnPurchaseFailed;
        OpenIABEventManager.consumePurchaseSucceededEvent -= _OnConsumePurchaseSucceeded;
        OpenIABEventManager.consumePurchaseFailedEvent -= _OnConsumePurchaseFailed;
        OpenIABEventManager.transactionRestoredEvent -= _OnTransactionRestored;
        OpenIABEventManager.restoreSucceededEvent -= _OnRestoreSucceeded;
        OpenIABEventManager.restoreFailedEvent -= _OnRestoreFailed;
    }

    private void Start()
    {
        for (int pi = 0; pi < sosremoveadspack.Length; pi++)
        {
            // The same id serves as both the internal sku and the store sku for each store.
            OpenIAB.mapSku(sosremoveadspack[pi], OpenIAB_iOS.STORE, sosremoveadspack[pi]);
            OpenIAB.mapSku(sosremoveadspack[pi], OpenIAB_Android.STORE_GOOGLE, sosremoveadspack[pi]);
        }

        // Automatic inventory checking is off, and ownership is checked by the explicit query in
        // _OnBillingSupported instead.
        var options = new Options
        {
            checkInventory = false,
            verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING,
            storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT,
        };
        options.storeKeys.Add(OpenIAB_Android.STORE_GOOGLE,
            "YOUR_GOOGLE_PLAY_PUBLIC_KEY");

        OpenIAB.init(options);
    }

    private void _OnBillingSupported()
    {
        Debug.Log("=======> _OnBillingSupported");
        OpenIAB.queryInventory(sosremoveadspack);
    }

    private void _OnBillingNotSupported(string error)
    {
        Debug.Log("=======> _OnBillingNotSupported");
    }

    private void _MyQueryInventorySucceeded(Inventory inventory)
    {
        Debug.Log("=======> _MyQueryInventorySucceeded " + inventory);
        // An empty purchase list returns without touching Restored.
        if (inventory.GetAllPurchases().Count == 0)
            return;

        for (int i = 0; i < sosremoveadspack.Length; i++)
            if (inventory.HasPurchase(sosremoveadspack[i]))
            {
                // The ad-removal product is only flagged, so it stays owned. Other ids would be
                // consumed so they can be bought again.
                if (sosremoveadspack[i] == "sosremoveadspack")
                {
                    Restored = true;
                }
                else
                {
                    OpenIAB.consumeProduct(inventory.GetPurchase(sosremoveadspack[i]));
                }
            }
    }

    private void _OnQueryInventoryFailed(string error)
    {
        Debug.Log("=======> _OnQueryInventoryFailed" + error);
    }

    private void _OnPurchaseSucceded(Purchase purchase)
    {
        Debug.Log("=======> _OnPurchaseSucceded");

        // Removes any loading overlay before the result alert. The alert is skipped when no menu
        // instance exists.
        if (Preloader.Inst != null)
            Destroy(Preloader.Inst.gameObject);

        if (MenuUIScript.Inst != null)
        {
            AlertUI alert = Instantiate(GS.Inst.alertPrefeb, MenuUIScript.Inst.transform, false);
            alert.Title.text = "Success";
            alert.SubText.text = "Your purchase was success.";
        }

        _processingPayment = false;

        // Same split as the inventory handler: the ad-removal pack is applied directly, and
        // anything else is consumed first.
        if (purchase.Sku == "sosremoveadspack")
        {
            UpdateRestoredInfo();
        }
        else
        {
            OpenIAB.consumeProduct(purchase);
        }
    }

    private void _OnPurchaseFailed(int errorCode, string error)
    {
        Debug.Log("=======> _OnPurchaseFailed");
        _processingPayment = false;

        if (Preloader.Inst != null)
            Destroy(Preloader.Inst.gameObject);

        if (MenuUIScript.Inst != null)
        {
            AlertUI alert = Instantiate(GS.Inst.alertPrefeb, MenuUIScript.Inst.transform, false);
            alert.Title.text = "Alert";
            alert.SubText.text = error;
        }
    }

    private void _OnConsumePurchaseSucceeded(Purchase purchase)
    {
        // Only the ad-removal id has a case, so consuming any other product changes nothing and
        // shows no alert.
        switch (purchase.Sku)
        {
            case "sosremoveadspack":
                UpdateRestoredInfo();
                break;
        }


        if (purchase.Sku == "sosremoveadspack" && MenuUIScript.Inst != null)
        {
            AlertUI alert = Instantiate(GS.Inst.alertPrefeb, MenuUIScript.Inst.transform, false);
            alert.Title.text = "Success";
            alert.SubText.text = "Your purchase was success";
        }
    }

    private void _OnConsumePurchaseFailed(string error)
    {
        Debug.Log("=======> _OnConsumePurchaseFailed");

        if (Preloader.Inst != null)
            Destroy(Preloader.Inst.gameObject);
    }

    private void _OnTransactionRestored(string sku)
    {
        Debug.Log("=======> _OnTransactionRestored" + sku);

        if (Preloader.Inst != null)
            Destroy(Preloader.Inst.gameObject);

        // Only the first id counts. The flag set here is read later by _OnRestoreSucceeded to
        // choose the alert.
        if (sku == sosremoveadspack[0])
        {
            _processingPayment = false;
            UpdateRestoredInfo();
            Restored = true;
        }
    }

    private void _OnRestoreSucceeded()
    {
        Debug.Log("=======> _OnRestoreSucceeded");

        if (Preloader.Inst != null)
            Destroy(Preloader.Inst.gameObject);

        // With no matching restored transaction and no earlier owned inventory, this shows an
        // Alert title with an empty message.
        ShowRestoreResult(Restored, string.Empty);
    }

    private void _OnRestoreFailed(string error)
    {
        Debug.Log("=======> _OnRestoreFailed");
        _processingPayment = false;

        if (Preloader.Inst != null)
            Destroy(Preloader.Inst.gameObject);

        // If Restored is already true from an earlier inventory query or transaction, the failure
        // is shown as a success and the error text is dropped.
        ShowRestoreResult(Restored, error);
    }

    /// <summary>
    /// Example: success true gives the title Success with a fixed message. Success false gives the
    /// title Alert with the passed error, which may be empty.
    /// </summary>
    private void ShowRestoreResult(bool success, string error = "")
    {
        if (MenuUIScript.Inst != null)
        {
            AlertUI alert = Instantiate(GS.Inst.alertPrefeb, MenuUIScript.Inst.transform, false);

            alert.Title.text = success ? "Success" : "Alert";
            if (success)
                alert.SubText.text = "Congratulation! Your purchase restore successfully";
            else
            {
                alert.SubText.text = error;
            }
        }
    }

    /// <summary>
    /// Decodes string from base 64 to utf-8
    /// </summary>
    /// <param name="base64EncodedData"></param>
    /// <returns></returns>
    public static string Base64Decode(string base64EncodedData)
    {
        // Throws FormatException when the input is not valid base 64.
        var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
        return Encoding.UTF8.GetString(base64EncodedBytes);
    }

    /// <summary>
    /// Encodes string to base 64 from utf-8 
    /// </summary>
    /// <param name="plainText"></param>
    /// <returns></returns>
    public static string Base64Encode(string plainText)
    {
        var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
        return Convert.ToBase64String(plainTextBytes);
    }

    #endregion

    /// <summary>
    /// Example: PurchasePack(0) sets the flag and buys sosremoveadspack. A second call before any
    /// purchase callback returns at once.
    /// </summary>
    internal void PurchasePack(int Packid)
    {
        if (_processingPayment)
            return;

        _processingPayment = true;
        OpenIAB.purchaseProduct(sosremoveadspack[Packid], string.Empty);
    }

    internal void RestoreiOSPurchase()
    {
        // Results arrive as one _OnTransactionRestored per product, then _OnRestoreSucceeded or
        // _OnRestoreFailed. Restored is not reset first.
        OpenIAB.restoreTransactions();
    }

    internal void UpdateRestoredInfo()
    {
        // The value is saved before it is read back, so the comparison with YES fails and
        // isAdsVisible becomes false.
        PlayerPrefs.SetString("ADS", "NO");
        PlayerPrefs.Save();
        AdmobManagar.Inst.isAdsVisible = PlayerPrefs.GetString("ADS", "YES") == "YES";
        AdmobManagar.Inst.HideBanner();
    }
}
