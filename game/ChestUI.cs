/*
 * Shows a reward chest's name and cost, and after a successful open reveals the item the chest
 * picked.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opening the chest pays its cost and levels a random item, which is then shown.
/// </summary>
public class ChestUI : UIClass
{
    public Text chestName;
    public Text chestCost;
    public Image costIcon;

    public Transform itemPanel;
    public Text itemName;
    public Text itemLevel;
    public Image itemIcon;

    RewardChest rewardChest;

    public void SetActiveRewardChest(RewardChest newRewardChest)
    {
        rewardChest = newRewardChest;
        // The item panel is hidden whenever a new chest is set, so a previous result does not
        // show.
        itemPanel.gameObject.SetActive(false);
    }

    public override void UpdatePanel()
    {
        chestName.text = rewardChest.GetEntityName();
        chestCost.text = rewardChest.GetCostString();
        costIcon.sprite = GetResourceIcon(rewardChest.GetCostType());
    }

    public void PressOpen()
    {
        // The item panel is filled only when PurchaseEntity reports success; a failed purchase
        // leaves it as it was.
        if(rewardChest.PurchaseEntity())
        {
            ItemEntity item = rewardChest.GetLastItem();

            itemName.text = item.GetEntityName();
            itemLevel.text = "Level " + item.GetLevel();
            itemIcon.sprite = item.GetEntityIcon();
            itemPanel.gameObject.SetActive(true);
        }
    }
}
