/*
 * Item panel: after the base update it sets a background for the item's rarity and shows its level
 * as "level/max", such as "2/5".
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemPanel : UIPanel
{
    public Image background;
    public Text itemLevel;

    public ItemEntity GetItemEntity()
    {
        return (ItemEntity)GetActiveEntity();
    }

    public override void UpdatePanel()
    {
        base.UpdatePanel();

        background.sprite = GetUIManager().GetItemPanel(GetItemEntity().GetRarity());
        itemLevel.text = GetItemEntity().GetLevel() + "/" + GetItemEntity().GetMaxLevel();
    }
}
