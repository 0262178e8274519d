// Stand-in for OnePF's OpenIAB billing: a store that answers unpaid. Billing is supported, the
// inventory holds what the store recorded for this player (nothing, as no payment is ever taken),
// a purchase fails with the store's error, and a restore finds nothing to restore.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
    public enum OptionsVerifyMode { VERIFY_EVERYTHING, VERIFY_ONLY_KNOWN, VERIFY_SKIP }
    public enum SearchStrategy { INSTALLER, BEST_FIT, INSTALLER_THEN_BEST_FIT }

    public class Options
    {
        public bool checkInventory;
        public OptionsVerifyMode verifyMode;
        public SearchStrategy storeSearchStrategy;
        public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
    }

    public static class OpenIAB_iOS { public const string STORE = "appstore"; }
    public static class OpenIAB_Android { public const string STORE_GOOGLE = "com.google.play"; }

    public class Purchase
    {
        public string Sku { get; set; }
        public override string ToString() => "Purchase " + Sku;
    }

    public class Inventory
    {
        readonly List<Purchase> purchases;
        public Inventory(List<Purchase> purchases) { this.purchases = purchases; }
        public List<Purchase> GetAllPurchases() => purchases;
        public Purchase GetPurchase(string sku) => purchases.Find(p => p.Sku == sku);
        public bool HasPurchase(string sku) => GetPurchase(sku) != null;
        public override string ToString() => "Inventory of " + purchases.Count + " purchases";
    }

    public static class OpenIABEventManager
    {
        public static Action billingSupportedEvent;
        public static Action<string> billingNotSupportedEvent;
        public static Action<Inventory> queryInventorySucceededEvent;
        public static Action<string> queryInventoryFailedEvent;
        public static Action<Purchase> purchaseSucceededEvent;
        public static Action<int, string> purchaseFailedEvent;
        public static Action<Purchase> consumePurchaseSucceededEvent;
        public static Action<string> consumePurchaseFailedEvent;
        public static Action<string> transactionRestoredEvent;
        public static Action restoreSucceededEvent;
        public static Action<string> restoreFailedEvent;
    }

    public static class OpenIAB
    {
        /// <summary>What the store holds for this player; only test code fills it or sets paid.</summary>
        internal static readonly List<Purchase> purchases = new List<Purchase>();
        internal static bool paid;

        // One store whose SKUs are the game's own, so there is nothing to map.
        public static void mapSku(string sku, string storeName, string storeSku) { }

        public static void init(Options options)
        {
            Debug.Log("OpenIAB: billing supported");
            OpenIABEventManager.billingSupportedEvent?.Invoke();
        }

        public static void queryInventory(string[] skus)
        {
            OpenIABEventManager.queryInventorySucceededEvent?.Invoke(new Inventory(purchases.FindAll(p => Array.IndexOf(skus, p.Sku) >= 0)));
        }

        public static void purchaseProduct(string sku, string developerPayload)
        {
            if (!paid)
            {
                OpenIABEventManager.purchaseFailedEvent?.Invoke(6, "Purchase of " + sku + " failed: the payment was not completed");
                return;
            }
            var purchase = new Purchase { Sku = sku };
            purchases.Add(purchase);
            OpenIABEventManager.purchaseSucceededEvent?.Invoke(purchase);
        }

        public static void consumeProduct(Purchase purchase)
        {
            purchases.Remove(purchase);
            OpenIABEventManager.consumePurchaseSucceededEvent?.Invoke(purchase);
        }

        public static void restoreTransactions()
        {
            if (purchases.Count == 0)
            {
                OpenIABEventManager.restoreFailedEvent?.Invoke("There is no purchase to restore");
                return;
            }
            foreach (Purchase p in purchases.ToArray()) OpenIABEventManager.transactionRestoredEvent?.Invoke(p.Sku);
            OpenIABEventManager.restoreSucceededEvent?.Invoke();
        }
    }
}
