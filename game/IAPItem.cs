/*
 * Describes one store product and grants its rewards. PurchaseEntity only hands the product id to
 * the IAP manager, and the rewards are granted later when that manager calls ClaimReward.
 * Non-consumable items record an unlock flag in save data so their rewards are granted once.
 */
using UnityEngine;

public class IAPItem : GameEntity
{
    public string title;
    public string desc;
    public string promotionalText;

    public string inAppid;
    public bool overrideDescWithGoldAmount;

    public bool consumable = true;
    public RewardEntity[] rewards;

    string amazonPrice = string.Empty;

    public string saveString;

    public override string GetCostString()
    {
        return GetIAPManager().GetPackagePrice(GetIAPItem().inAppid);
    }

    public override string GetEntityDesc()
    {
        if(overrideDescWithGoldAmount)
        {
            return "Gain the Golden Manager for 1h and gain " + ConvertNumberToNiceNumber(GetFirstRewardEntity().GetRewardAmount()) + " Gold instantly.";
        }
        else if(GetFirstRewardEntity() != null && GetFirstRewardEntity().rewardType == ResourceID.Gold)
        {
            return GetFirstRewardEntity().GetEntityDesc();
        }

        return base.GetEntityDesc();
    }

    public void SetAmazonPrice(string newPrice)
    {
        amazonPrice = newPrice;
    }

    public string GetAmazonPrice()
    {
        return amazonPrice;
    }

    public void SetSaveString()
    {
        GetSaveManager().SaveData("IAP" + saveString + "Unlocked", 1);
    }

    public bool AlreadyUnlocked()
    {
        // Consumables can be bought again, so they never report as unlocked.
        if(consumable)
        {
            return false;
        }

        if(GetSaveManager().GetSaveData("IAP" + saveString + "Unlocked") == 1)
        {
            return true;
        }

        return false;
    }

    public RewardEntity GetFirstRewardEntity()
    {
        // Requires at least one entry in rewards.
        return rewards[0];
    }

    public void ClaimReward()
    {
        bool firstTimeClaiming = false;

        // A saved unlock means the rewards were granted before, so a repeat claim, such as an
        // owned product reported again by the inventory query, grants nothing and shows no
        // message; the save still runs.
        if(!AlreadyUnlocked())
        {
            for(int i = 0; i < rewards.Length; i++)
            {
                rewards[i].PurchasedEntity(0);
            }

            firstTimeClaiming = true;
        }

        if(!consumable)
        {
            SetSaveString();
        }
        
        if(firstTimeClaiming)
        {
            GetUIManager().ShowConfirmMessage(this, ConfirmUIID.IAPPurchase);
        }

        GetSaveManager().ManualSave();
    }

    public override bool PurchaseEntity()
    {
        // Returns true at once; the outcome arrives later through the manager's purchase
        // callbacks.
        GetIAPManager().PurchasePackage(inAppid);

        return true;
    }

    public IAPItem GetIAPItem()
    {
        return this;
    }

    public override bool IsIAP()
    {
        return true;
    }
}
