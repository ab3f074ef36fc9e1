/*
 * Keeps each entity's level in save data under a key built from its entityID, so every level read
 * and write goes through the SaveManager. Cost grows geometrically with level. PurchaseEntity
 * checks max level and funds, takes the cost, then calls PurchasedEntity, which subclasses
 * override to add their effects. SetLevel calls UpdateEntity after each save.
 */
using System;
using UnityEngine;

/// <summary>
/// Anything with a saved level and a cost: buildings, characters, research, rewards and items.
/// </summary>
public class GameEntity : GameClass
{
	public EntityID entityID;
	public string entityName;
	[Multiline]
	public string entityDesc;
	public Sprite[] entityIcon;

	public ResourceID costType;
	public double baseCost;
	public double costMultiplier = 1;
	public int maxLevel = 1;

	public EntityID GetEntityID()
	{
		return entityID;
	}

	public virtual string GetEntityName()
	{
		return entityName;
	}

	public virtual string GetEntityDesc()
	{
		return entityDesc;
	}

	public virtual string GetLongDesc()
	{
		return entityDesc;
	}

	/// <summary>
	/// The icon of the current level; past the last icon the last one is used.
	/// </summary>
	public virtual Sprite GetEntityIcon()
	{
		if (entityIcon == null || entityIcon.Length == 0)
		{
			return null;
		}
		// Level 0 takes the first icon; with three icons, level 5 still takes icon 2.
		return entityIcon[Math.Min(GetLevel(), entityIcon.Length - 1)];
	}

	public virtual EmpowerEntity GetEmpowerEntity()
	{
		return null;
	}

	public int GetLevel()
	{
		return GetSaveManager().GetSaveData("Entity" + entityID + "Level");
	}

	public void SetLevel(int level)
	{
		GetSaveManager().SaveData("Entity" + entityID + "Level", level);
		UpdateEntity();
	}

	public virtual void UpdateEntity()
	{
	}

	public virtual bool IsUnlocked()
	{
		return GetLevel() > 0;
	}

	public virtual void UnlockEntity()
	{
		// Only a locked entity is raised to level 1; a higher level is kept.
		if (GetLevel() == 0)
		{
			SetLevel(1);
		}
	}

	public virtual void LockEntity()
	{
		SetLevel(0);
	}

	public virtual void ResetEntity()
	{
		SetLevel(0);
	}

	public virtual bool IsEntityMaxLevel()
	{
		return GetLevel() >= GetMaxLevel();
	}

	public virtual int GetMaxLevel()
	{
		return maxLevel;
	}

	public virtual ResourceID GetCostType()
	{
		return costType;
	}

	public virtual double GetCostAmount()
	{
		// Base 10 with multiplier 1.5 at level 2 costs 10 × 1.5² = 22.5; with the default
		// multiplier of 1 the cost never grows.
		return baseCost * Math.Pow(costMultiplier, GetLevel());
	}

	public virtual string GetCostString()
	{
		return ConvertNumberToNiceNumber(GetCostAmount());
	}

	public virtual bool IsIAP()
	{
		return false;
	}

	public virtual bool CanAfford()
	{
		// A cost type of None means free, so it is always affordable.
		if (GetCostType() == ResourceID.None)
		{
			return true;
		}
		return GetCurrencyManager().FindCurrencyByID(GetCostType()).GetCurrencyAmount() >= GetCostAmount();
	}

	/// <summary>
	/// Shows the not-enough panel when the cost can't be paid; else pays and levels up.
	/// </summary>
	public virtual bool PurchaseEntity()
	{
		if (IsEntityMaxLevel())
		{
			return false;
		}

		if (!CanAfford())
		{
			GetUIManager().ShowConfirmMessage(this, ConfirmUIID.UpgradeEntity);
			return false;
		}

		// The cost is read here because PurchasedEntity raises the level and with it the cost.
		double cost = GetCostAmount();

		if (GetCostType() != ResourceID.None)
		{
			GetCurrencyManager().FindCurrencyByID(GetCostType()).AddCurrencyAmount(-cost);
		}

		// The amount actually paid is passed on.
		PurchasedEntity(cost);
		return true;
	}

	public virtual void PurchasedEntity(double amount)
	{
		SetLevel(GetLevel() + 1);
	}

	public virtual void PressPanelButton()
	{
		PurchaseEntity();
	}
}
