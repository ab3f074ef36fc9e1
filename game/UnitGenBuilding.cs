/*
 * A building tied to a single combat unit type. GetLinkedEntity exposes that unit, purchases and
 * resets are passed on to it, and each purchase re-selects the main panel through the UI manager.
 */
using UnityEngine;

public class UnitGenBuilding : BuildingEntity
{
	//The generated type of unit
	public CombatEntity linkedCombatEntity;

	public override bool IsQuestable()
	{
		return true;
	}

	public override int GetNumberOfLinkedEntities()
	{
		return 1;
	}

	public override GameEntity GetLinkedEntity(int number)
	{
		// Any index below 1, negatives included, returns the unit; others return null.
		if (number < GetNumberOfLinkedEntities())
		{
			return linkedCombatEntity;
		}
		else
		{
			return null;
		}
	}

	public override bool OtherBuildingCompletedChecks()
	{
		return DoesBuildingPassLevelChecks();
	}

	public override void PurchasedEntity(double amount)
	{
		base.PurchasedEntity(amount);
		GetLinkedEntity(0).PurchasedEntity(amount);
		GetUIManager().MoveToGameEntity();
	}

	public override string GetCategoryText()
	{
		if (GetLevel() == 0)
		{
			return "This building has not been revolutionized. It produces nothing.";
		}

		return "This is a unit generating building. It lets you build and level up " + linkedCombatEntity.GetEntityName() + ".";
	}

	public override string GetUpgradeDesc()
	{
		return "Upgrade this building to unlock a new type of combat unit.";
	}

	public override void ResetEntity()
	{
		// The linked unit is reset before the building itself.
		linkedCombatEntity.ResetEntity();
		base.ResetEntity();
	}

}
