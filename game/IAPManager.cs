/*
 * Connects the game's IAP items to Google Play billing through plugin events. Start initializes
 * billing; when billing is supported every id in inApps is queried, and a successful query opens
 * the store, keeps the SKU list used for prices and processes products already owned. Owned and
 * newly bought products split the same way: consumables are consumed first and granted in the
 * consume-success handler, non-consumables are granted at once through ClaimReward. The purchasing
 * and restoring flags feed IsPurchasingOrRestoring, and state changes are followed by UpdatePanels
 * so shop panels can enable or disable their buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public class IAPManager : GameClass
{
    public IAPItem[] packInApps;
    public IAPItem[] specialInApps;
    public IAPItem[] gemInApps;
    public RewardEntity[] chestPackages;
    public IAPItem[] goldPackages;
    public RewardEntity[] goldTappers;

    public IAPItem[] inApps;    

    public RewardEntity tapJoy;

    public bool restoring;
    /// <summary>
    /// Set true in Start and cleared only by a successful inventory query or a finished or failed
    /// purchase, so buying stays blocked until the store has answered.
    /// </summary>
    public bool purchasing;

    bool storeOpen = false;

    string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

    List<GoogleSkuInfo> _skus;
    List<GooglePurchase> _products;    

    void Start()
    {
        purchasing = true;

        GoogleIAB.init(key);
    }

    public string GetPackagePrice(string packageID)
    {
        // Falls back to "Buy" when the store is not open or the id is not among the queried SKUs;
        // the store opens only in the query-success handler, which also fills _skus.
        if(IsStoreOpen())
        {
            if(_skus.Count > 0)
            {
                for(int i = 0; i < _skus.Count; i++)
                {
                    if(_skus[i].productId == packageID)
                    {
                        return _skus[i].price;
                    }
                }
            }
        }
        
        return "Buy";
    }

    public bool IsStoreOpen()
    {
        return storeOpen;
    }

    public void PurchasePackage(string packageID)
    {
        // When the store is closed or has no SKUs no purchase is started, and purchasing stays
        // true until a later billing callback clears it.
        purchasing = true;
        GetUIManager().UpdatePanels();

        if(IsStoreOpen())
        {
            if(_skus != null)
            {
                if(_skus.Count > 0)
                {
                    purchasing = true;
                    GetUIManager().UpdatePanels();
                    GoogleIAB.purchaseProduct(packageID);
                }
            }
        }
    }

    /// <summary>
    /// Handlers are added on enable and removed on disable, so a disabled manager gets no billing
    /// callbacks and re-enabling does not attach them twice.
    /// </summary>
    void OnEnable()
    {
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    void OnDisable()
    {
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    public void RestorePurchases()
    {
        
    }

    void billingSupportedEvent()
    {
        // The inventory query's result arrives in queryInventorySucceededEvent or
        // queryInventoryFailedEvent.
        string[] products = new string[inApps.Length];

        for(int i = 0; i < inApps.Length; i++)
        {
            products[i] = inApps[i].inAppid;
        }

        GoogleIAB.queryInventory(products);
    }

    void billingNotSupportedEvent(string error)
    {
        // purchasing is left as it was, so after Start it stays true and purchase buttons stay
        // blocked.
        storeOpen = false;
        GetUIManager().UpdatePanels();
    }

    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        storeOpen = true;
        purchasing = false;
        GetUIManager().UpdatePanels();

        _products = purchases;
        _skus = skus;
        
        if(_products.Count > 0)
        {
            for(int i = 0; i < _products.Count; i++)
            {
                // Only products in the purchased state are acted on, and each is matched against
                // every inApps entry with the same id.
                if(_products[i].purchaseState == GooglePurchase.GooglePurchaseState.purchased)
                {
                    for(int j = 0; j < inApps.Length; j++)
                    {
                        if(inApps[j].inAppid == _products[i].productId)
                        {
                            // Owned consumables are consumed rather than granted here; the grant
                            // comes from consumePurchaseSucceededEvent.
                            if(inApps[j].consumable)
                            {
                                GoogleIAB.consumeProduct(inApps[j].inAppid);
                            }
                            else
                            {
                                inApps[j].GetIAPItem().ClaimReward();
                            }
                        }
                    }                    
                }
            }
        }

        GetUIManager().UpdatePanels();
    }

    void queryInventoryFailedEvent(string error)
    {
        storeOpen = false;
        // A failed query closes the store and keeps purchases blocked.
        purchasing = true;
        GetUIManager().UpdatePanels();
    }

    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log("purchaseCompleteAwaitingVerificationEvent");
    }

    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        for(int i = 0; i < inApps.Length; i++)
        {
            if(purchase.productId == inApps[i].inAppid)
            {
                // Same split as the inventory handler: a consumable gets its reward only after the
                // consume call succeeds.
                if(inApps[i].consumable)
                {
                    GoogleIAB.consumeProduct(inApps[i].inAppid);
                }
                else
                {
                    inApps[i].GetIAPItem().ClaimReward();
                }
            }
        }

        purchasing = false;
        GetUIManager().UpdatePanels();
    }

    void purchaseFailedEvent(string error, int response)
    {
        purchasing = false;
        GetUIManager().UpdatePanels();
    }

    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        for(int i = 0; i < inApps.Length; i++)
        {
            if(purchase.productId == inApps[i].inAppid)
            {
                // ClaimReward grants consumables every time because they never count as unlocked.
                inApps[i].ClaimReward();
            }
        }

        GetUIManager().UpdatePanels();
    }

    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }

    public bool IsPurchasingOrRestoring()
    {
        if(restoring)
        {
            return true;
        }

        return purchasing;
    }
}
