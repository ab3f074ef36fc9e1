using System;
using UnityEngine;

/// <summary>
/// Worker of a gold building. Bought from the building screen, several levels at a time as the
/// level multiplier says (x1, x5, x10, x25 or as many as the gold pays for).
/// </summary>
public class Villager : GameEntity
{
	public BuildingEntity building;

	private static readonly int[] levelsPerMultiplier = { 1, 5, 10, 25 };
	private int levelsToBuy = 1;

	public int GetVillagerLevel()
	{
		return GetLevel();
	}

	public string GetVillagerName()
	{
		return GetEntityName();
	}

	public Sprite GetVillagerIcon()
	{
		return GetEntityIcon();
	}

	double GetLevelCost(int level)
	{
		return baseCost * Math.Pow(costMultiplier, level);
	}

	/// <summary>
	/// Never past the max level and never fewer than one, so a villager short of gold still
	/// shows the price of one level.
	/// </summary>
	public int GetLevelsToBuy()
	{
		int levelsLeft = GetMaxLevel() - GetLevel();
		int multiplier = GetCurrencyManager().GetVillagerLevelMultiplier();

		if (multiplier < levelsPerMultiplier.Length)
		{
			return Math.Max(1, Math.Min(levelsPerMultiplier[multiplier], levelsLeft));
		}

		double gold = GetCurrencyManager().GetGold().GetCurrencyAmount();
		double total = GetLevelCost(GetLevel());
		int levels = 1;

		while (levels < levelsLeft && total + GetLevelCost(GetLevel() + levels) <= gold)
		{
			total += GetLevelCost(GetLevel() + levels);
			levels++;
		}

		return levels;
	}

	public override double GetCostAmount()
	{
		double total = 0;
		int levels = GetLevelsToBuy();

		for (int i = 0; i < levels; i++)
		{
			total += GetLevelCost(GetLevel() + i);
		}

		return total;
	}

	/// <summary>
	/// The number of levels is fixed before paying, since xMAX counts on the gold held.
	/// </summary>
	public override bool PurchaseEntity()
	{
		levelsToBuy = GetLevelsToBuy();
		return base.PurchaseEntity();
	}

	public override void PurchasedEntity(double amount)
	{
		SetLevel(GetLevel() + levelsToBuy);
		levelsToBuy = 1;

		GetQuestManager().ProgressQuest(QuestID.LevelUpVillager, GetVillagerLevel(), building, false);

		GetUIManager().UpdateCurrency();
		GetUIManager().UpdatePanels();
	}
}
