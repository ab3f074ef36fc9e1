using UnityEngine;

/// <summary>
/// Building that makes gold each second and on each tap; its villager's level multiplies both.
/// </summary>
public class GoldGenBuilding : BuildingEntity
{
	public double baseGoldPerSec;
	public double baseGoldPerTap;

	/// <summary>
	/// Nothing until revolutionized, then base × level × (villager level + 1).
	/// </summary>
	public double GetGoldPerSec()
	{
		if (GetLevel() == 0)
		{
			return 0;
		}
		return baseGoldPerSec * GetLevel() * (GetVillager().GetVillagerLevel() + 1);
	}

	/// <summary>
	/// Tapping pays even before the building is revolutionized: base × (level + 1) × (villager level + 1).
	/// </summary>
	public double GetGoldPerTap()
	{
		return baseGoldPerTap * (GetLevel() + 1) * (GetVillager().GetVillagerLevel() + 1);
	}

	public override bool IsQuestable()
	{
		return true;
	}

	public override GoldGenBuilding GetGoldGenBuilding()
	{
		return this;
	}
}
