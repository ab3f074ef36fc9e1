// Stand-in for the Prime31 plug-in's Google billing (GoogleIAB, GoogleIABManager, GoogleSkuInfo, GooglePurchase): a store the player pays nothing in unless a test switches answerPaid on.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prime31
{
    public class GoogleSkuInfo
    {
        public string productId { get; set; }
        public string price { get; set; }
    }

    public class GooglePurchase
    {
        public enum GooglePurchaseState
        {
            purchased,
            canceled,
            refunded
        }

        public string productId { get; set; }
        public GooglePurchaseState purchaseState { get; set; }
    }

    public static class GoogleIABManager
    {
        // This store always supports billing and answers queries, so three of the events never fire.
#pragma warning disable CS0067
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
        public static event Action<GooglePurchase> purchaseSucceededEvent;
        public static event Action<string, int> purchaseFailedEvent;
        public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;
#pragma warning restore CS0067

        internal static void BillingSupported() { billingSupportedEvent?.Invoke(); }
        internal static void QueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) { queryInventorySucceededEvent?.Invoke(purchases, skus); }
        internal static void PurchaseSucceeded(GooglePurchase purchase) { purchaseSucceededEvent?.Invoke(purchase); }
        internal static void PurchaseFailed(string error, int response) { purchaseFailedEvent?.Invoke(error, response); }
        internal static void ConsumePurchaseSucceeded(GooglePurchase purchase) { consumePurchaseSucceededEvent?.Invoke(purchase); }
        internal static void ConsumePurchaseFailed(string error) { consumePurchaseFailedEvent?.Invoke(error); }
    }

    public static class GoogleIAB
    {
        // Stand-in only: the store's products (productId -> price), as listed in a store console.
        public static Dictionary<string, string> storeProducts = new Dictionary<string, string>();

        // Stand-in only: tests set it to make purchases go through.
        public static bool answerPaid;

        private static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

        // Stand-in only: forgets every owned purchase and the answerPaid switch.
        public static void ResetStore()
        {
            owned.Clear();
            answerPaid = false;
        }

        public static void init(string publicKey)
        {
            // The publicKey is ignored, and billing is reported supported at once, inside this
            // call, with no check of the device.
            GoogleIABManager.BillingSupported();
        }

        public static void queryInventory(string[] skus)
        {
            List<GoogleSkuInfo> listed = skus.Where(storeProducts.ContainsKey)
                .Select(sku => new GoogleSkuInfo { productId = sku, price = storeProducts[sku] }).ToList();
            GoogleIABManager.QueryInventorySucceeded(owned.ToList(), listed);
        }

        public static void purchaseProduct(string sku)
        {
            // Unless a test sets answerPaid, every purchase fails. No payment flow is shown, and
            // the purchase events fire inside this call.
            if (!answerPaid)
            {
                GoogleIABManager.PurchaseFailed("Purchase not paid", 1);
            }
            else if (owned.Any(p => p.productId == sku))
            {
                GoogleIABManager.PurchaseFailed("Item already owned", 7);
            }
            else
            {
                GooglePurchase purchase = new GooglePurchase { productId = sku, purchaseState = GooglePurchase.GooglePurchaseState.purchased };
                owned.Add(purchase);
                GoogleIABManager.PurchaseSucceeded(purchase);
            }
        }

        public static void consumeProduct(string sku)
        {
            GooglePurchase purchase = owned.FirstOrDefault(p => p.productId == sku);
            if (purchase == null)
            {
                GoogleIABManager.ConsumePurchaseFailed("Item not owned: " + sku);
            }
            else
            {
                owned.Remove(purchase);
                GoogleIABManager.ConsumePurchaseSucceeded(purchase);
            }
        }
    }
}
