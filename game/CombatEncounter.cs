using UnityEngine;

/// <summary>
/// An enemy guarding a building. The army wins once its damage reaches the encounter's health.
/// </summary>
public class CombatEncounter : GameEntity
{
	public EnemyToShow enemyToShow;
	public EntityID backupEntourage;
	public double health;
	public BuildingEntity building;

	/// <summary>
	/// Sum of level × damage over the units of every unit building, raised by the damage bonus.
	/// </summary>
	public double GetArmyDamage()
	{
		double damage = 0;
		BuildingEntity[] buildings = GetBuildingManager().GetAllBuildings();

		for (int i = 0; i < buildings.Length; i++)
		{
			UnitGenBuilding unitBuilding = buildings[i] as UnitGenBuilding;

			if (unitBuilding != null)
			{
				damage += unitBuilding.linkedCombatEntity.GetLevel() * unitBuilding.linkedCombatEntity.damage;
			}
		}

		return damage * (1 + GetBonus(BonusID.BonusDamage));
	}

	public bool Fight()
	{
		if (GetArmyDamage() >= health)
		{
			building.CompleteCombatEncounter();
			return true;
		}
		return false;
	}
}
