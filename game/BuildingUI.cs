/*
 * Rebuilds the active-building screen in two steps. UpdatePanel hides every section, turns back on
 * the ones the building calls for, and then calls UpdateCurrency. UpdateCurrency fills in the
 * cost, the villager details and the linked entities, but only for sections left active.
 * UpdateCurrency can also be called alone to refresh prices without changing which sections show.
 * The press methods hand off to the building, its villager, the confirm screen or the building
 * manager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The active building: its name and level, then either the choice panel or the upgrade panel,
/// the villager of a built gold building with the level multiplier, the linked entities of a built
/// building, and the next-building button.
/// </summary>
public class BuildingUI : UIClass
{
    public Text buildingName;
    public Text buildingLevel;

    public Transform choicePanel;
    public Text choiceName;
    public Text choiceDesc;

    public Transform upgradePanel;
    public Text upgradeName;
    public Text upgradeDesc;
    public Text upgradeCost;
    public Image upgradeCostIcon;

    public Transform villagerPanel;
    public Text villagerName;
    public Text villagerLevel;
    public Text villagerCost;
    public Image villagerIcon;
    public MultiplLevelPanel multiplLevelPanel;

    public UIScrollHolder linkedEntityHolder;

    public Transform nextBuildingButton;

    public override bool DoesBackButtonCloseGame()
    {
        return true;
    }

    public void HideAllPanels()
    {
        choicePanel.gameObject.SetActive(false);
        upgradePanel.gameObject.SetActive(false);
        villagerPanel.gameObject.SetActive(false);
        multiplLevelPanel.gameObject.SetActive(false);
        linkedEntityHolder.gameObject.SetActive(false);
        nextBuildingButton.gameObject.SetActive(false);
    }

    public override void UpdatePanel()
    {
        BuildingEntity building = GetActiveBuilding();

        // Hiding everything first means a section stays visible only if a check below turns it
        // back on, so nothing carries over from the previous building.
        HideAllPanels();

        buildingName.text = building.GetEntityName();
        buildingLevel.text = building.GetLevelText();

        // The choice panel takes priority over the upgrade panel; a maxed-out building shows
        // neither unless it offers choices.
        if(building.ShowChoicePanel())
        {
            choicePanel.gameObject.SetActive(true);
            choiceName.text = building.GetUpgradeName();
            choiceDesc.text = building.GetUpgradeDesc();
        }
        else if(building.ShowBuildingUpgradePanel() && !building.IsEntityMaxLevel())
        {
            upgradePanel.gameObject.SetActive(true);
            upgradeName.text = building.GetUpgradeName();
            upgradeDesc.text = building.GetUpgradeDesc();
        }

        // The villager panel and the multiplier panel always appear together.
        if(building.IsUnlocked())
        {
            if(building.GetGoldGenBuilding() != null && building.GetVillager() != null)
            {
                villagerPanel.gameObject.SetActive(true);
                multiplLevelPanel.gameObject.SetActive(true);
            }

            linkedEntityHolder.gameObject.SetActive(true);
        }

        // The next button uses the same check that MoveToNextBuilding applies before it moves.
        nextBuildingButton.gameObject.SetActive(building.OtherBuildingCompletedChecks());

        // This runs after the visibility choices, since it reads activeSelf to decide which
        // sections to fill.
        UpdateCurrency();
    }

    /// <summary>
    /// A decision building shows only the linked entities it allows.
    /// </summary>
    List<GameEntity> GetLinkedEntities(BuildingEntity building)
    {
        // For a decision building, each index is kept only when ShowLinkedResearchPanel allows it,
        // so the list can be shorter than GetNumberOfLinkedEntities.
        List<GameEntity> linkedEntities = new List<GameEntity>();
        DecisionBuildingEntity decisionBuilding = building as DecisionBuildingEntity;

        for(int i = 0; i < building.GetNumberOfLinkedEntities(); i++)
        {
            if(decisionBuilding == null || decisionBuilding.ShowLinkedResearchPanel(i))
            {
                linkedEntities.Add(building.GetLinkedEntity(i));
            }
        }

        return linkedEntities;
    }

    public void UpdateCurrency()
    {
        BuildingEntity building = GetActiveBuilding();

        // The upgrade cost is written even while the upgrade panel is hidden.
        upgradeCost.text = building.GetCostString();
        upgradeCostIcon.sprite = GetResourceIcon(building.GetCostType());

        if(villagerPanel.gameObject.activeSelf)
        {
            Villager villager = building.GetVillager();

            villagerName.text = villager.GetVillagerName();
            // Shown one above the stored level, so a stored 0 reads as Level 1.
            villagerLevel.text = "Level " + (villager.GetVillagerLevel() + 1);
            villagerCost.text = villager.GetCostString();
            villagerIcon.sprite = villager.GetVillagerIcon();
            multiplLevelPanel.UpdatePanel();
        }

        if(linkedEntityHolder.gameObject.activeSelf)
        {
            linkedEntityHolder.SetGameEntities(GetLinkedEntities(building), false);
        }
    }

    public void PressChoice()
    {
        GetActiveBuilding().PressCoreButton();
    }

    public void PressUpgrade()
    {
        // Upgrading goes through ConfirmUI, while the choice button buys at once.
        GetUIManager().ShowConfirmMessage(GetActiveBuilding(), ConfirmUIID.UpgradeEntity);
    }

    public void PressVillager()
    {
        GetActiveBuilding().GetVillager().PurchaseEntity();
    }

    public void PressNextBuilding()
    {
        GetBuildingManager().MoveToNextBuilding();
    }
}
