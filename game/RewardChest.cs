using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A chest: opening it raises a random item that is below its max level by one level.
/// </summary>
public class RewardChest : RewardEntity
{
	private ItemEntity lastItem;

	public override void PressPanelButton()
	{
		GetUIManager().ShowChestUI(this);
	}

	public ItemEntity GetLastItem()
	{
		return lastItem;
	}

	/// <summary>
	/// The chest can't be opened once every item is at its max level.
	/// </summary>
	public override bool IsEntityMaxLevel()
	{
		return GetItemsBelowMaxLevel().Count == 0;
	}

	List<ItemEntity> GetItemsBelowMaxLevel()
	{
		List<ItemEntity> items = new List<ItemEntity>();
		ResearchEntity[] research = GetResearchManager().itemHolder.research;

		for (int i = 0; i < research.Length; i++)
		{
			if (!research[i].IsEntityMaxLevel())
			{
				items.Add((ItemEntity)research[i]);
			}
		}

		return items;
	}

	public override void PurchasedEntity(double amount)
	{
		List<ItemEntity> items = GetItemsBelowMaxLevel();

		if (items.Count > 0)
		{
			lastItem = items[Random.Range(0, items.Count)];
			lastItem.PurchasedEntity(0);
		}
	}
}
