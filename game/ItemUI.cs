/*
 * Builds a horizontally scrolling grid of item panels from the research holder, sorted from
 * highest to lowest rarity, and keeps the panels, the chest buttons and an overall progress
 * percentage up to date. Progress is the sum of all item levels over the sum of their maximum
 * levels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemUI : UIClass
{
    public List<ItemPanel> itemButtons = new List<ItemPanel>();
    public ResearchHolder availableItems;
    public ItemPanel template;
    public Transform holder;

    public ChestButton[] chestbuttons;

    private const float xOffset = -1200;
    private const float yOffset = 300;

    private const float xModification = 242;
    private const float yModification = -242;

    public int pageNumber;
    public Text itemLevel;
    
    List<ItemEntity> sortedItems = new List<ItemEntity>();

    public ScrollRect scrollRect;

    void Start()
    {
        BuildButtons();
    }

    public int GetNumberOfUnlockedItems()
    {
        int number = 0;
        for(int i = 0; i < sortedItems.Count; i++)
        {
            if(sortedItems[i].IsUnlocked())
            {
                number += 1;
            }
        }

        return number;
    }

    public int GetNumberOfMaxItems()
    {
        int number = 0;

        for(int i = 0; i < sortedItems.Count; i++)
        {
            if(sortedItems[i].IsEntityMaxLevel())
            {
                number += 1;
            }
        }

        return number;
    }

    static int SortByRarity(ItemEntity p1, ItemEntity p2)  
    {
        // Comparing p2 to p1 puts higher rarity first.
        return p2.GetRarity().CompareTo(p1.GetRarity());
    }  

    /// <summary>
    /// Called once from Start; each call appends more entries to sortedItems and itemButtons, and
    /// UpdateButtons relies on the two lists matching index for index.
    /// </summary>
    public void BuildButtons()
    {
        for(int i = 0; i < availableItems.research.Length; i++)
        {
            // Every research entry must be an ItemEntity or the cast throws.
            sortedItems.Add((ItemEntity)availableItems.research[i]);
        }

        sortedItems.Sort(SortByRarity);
        
        for(int i = 0; i < sortedItems.Count; i++)
        {
            ItemPanel itemButton = Instantiate(template);
            // SetParent keeps the world scale, so the local scale is reset to 1 afterwards.
            itemButton.transform.SetParent(holder);
            RectTransform tempRect = itemButton.GetRectTransform();
            // Panels fill columns of three: i = 4 gives column 1, row 1, so x = -1200 + 242 = -958
            // and y = 300 - 242 = 58.
            tempRect.anchoredPosition = new Vector2(xOffset + (i / 3) * xModification, yOffset + (i % 3) * yModification );
            tempRect.localScale = new Vector2(1, 1);

            itemButtons.Add(itemButton);
        }
        
        UpdateButtons();
        // 0 scrolls to the left end, where the rarest items sit.
        scrollRect.horizontalNormalizedPosition = 0;
    }

    void UpdateButtons()
    {
        for(int i = 0; i < sortedItems.Count; i++)
        {
            itemButtons[i].BuildPanel(sortedItems[i]);
        }

        for(int i = 0; i < chestbuttons.Length; i++)
        {
            chestbuttons[i].UpdatePanel();
        }
    }

    public override void UpdatePanel()
    {
        UpdateButtons();
        itemLevel.text = GetItemProgress().ToString("N1") + "%";
    }

    public float GetItemProgress()
    {
        // For example 15 of 60 levels gives 25, shown as "25.0%"; a total max level of 0 makes the
        // float division give NaN.
        return ((float)GetCurrentLevel() / (float)GetMaxLevel()) * 100;
    }

    public int GetCurrentLevel()
    {
        int level = 0;

        for(int i = 0; i < sortedItems.Count; i++)
        {
            level = level + sortedItems[i].GetLevel();
        }

        return level;
    }

    public int GetMaxLevel()
    {
        int level = 0;

        for(int i = 0; i < sortedItems.Count; i++)
        {
            level = level + sortedItems[i].GetMaxLevel();
        }

        return level;
    }
}
