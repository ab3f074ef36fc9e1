/*
 * A one-time building: at level 0 it shows a choice panel and the core button purchases it.
 * Purchasing raises the level, credits seasonal currency boosted by owned Halloween skins, shows
 * the Halloween panel and switches to a cutscene conversation. After that the description and core
 * button treat it as done, and it is ignored in building lists until the prestige number is above
 * zero.
 */
using UnityEngine;

public class HalloweenBuilding : BuildingEntity {

    public double baseScareAmount;

    public override bool ShowChoicePanel()
    {
        if(GetLevel() == 0)
        {
            return true;
        }

        return false;
    }

    public override void PurchasedEntity(double amount)
    {
        SetLevel(GetLevel() + 1);

        // Each Halloween skin adds 25%: a base of 2 with 3 skins gives 2 × (1 + 0.75) = 3.5.
        double tempBaseScare = baseScareAmount * (1 + (0.25f * GetEntourageManager().GetNumberOfSpecialSkins(SpecialType.Halloween)));

        GetUIManager().coreUI.ShowHalloweenPanel(tempBaseScare);

        GetCurrencyManager().GetSeasonal().AddCurrencyAmount(tempBaseScare);

        // The running conversation is stopped before the cutscene UI is shown and the cutscene
        // conversation is started.
        GetConversationManager().StopConversation();
        GetUIManager().ShowCutsceneUI();
        GetUIManager().coreUI.UpdatePanel();
        GetConversationManager().StartCutsceneConversation();
    }

    public override double GetCostAmount()
    {
        return 0;
    }

    public override string GetUpgradeName()
    {
        return "Scare?";
    }

    public override string GetUpgradeDesc()
    {
        if(GetLevel() == 0)
        {
            return "Scare this kid to earn pumpkins. Own Halloween skins to earn more.";
        }
        else
        {
            return "This kid has already been scared.";
        }
    }

    public override Sprite GetEntityIcon()
    {
        return entityIcon[0];
    }

    public override bool ShowBuildingUpgradePanel()
    {
        return false;
    }

    public override bool IsEntityMaxLevel()
    {
        return false;
    }

    public override void PressCoreButton()
    {
        // Only level 0 can be purchased, so a second press does nothing.
        if(GetLevel() == 0)
        {
            PurchaseEntity();
        }
    }

    public override string GetLevelText()
    {
        return "Not upgradable";
    }

    public override string GetCategoryText()
    {
        return "Scare this kid to earn pumpkins. You get +25% pumpkins for each Halloween skin you own.";
    }

    public override Villager GetVillager()
    {
        return initialVillager;
    }

    public override void OnPurchased()
    {

    }

    public override void ShowVillagers()
    {
        ShowInitialVillager(true);
    }

    public override bool IgnoreBuildingBasedOnBonusRequirement()
    {
        if(GetCurrencyManager().GetPrestigeNumber().GetCurrencyAmount() > 0)
        {
            return false;
        }

        return true;
    }
}
