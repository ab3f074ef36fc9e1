using UnityEngine;

/// <summary>
/// A place on the map: levels up, may hold a villager, a combat encounter, a cutscene and an
/// entity bought along with it. Subclasses change what its screen offers.
/// </summary>
public class BuildingEntity : GameEntity
{
	public Villager initialVillager;
	public EmpowerEntity empowerEntity;
	public EntityID cutsceneEntourage;
	public string[] cutsceneLines;
	public CombatEncounter linkedCombatEncounter;
	public GameEntity linkedEntityToPurchase;

	public override EmpowerEntity GetEmpowerEntity()
	{
		return empowerEntity;
	}

	public virtual bool ShowChoicePanel()
	{
		return false;
	}

	public virtual bool ShowBuildingUpgradePanel()
	{
		return true;
	}

	public virtual string GetUpgradeName()
	{
		if (GetLevel() == 0)
		{
			return "Revolutionize?";
		}
		return "Upgrade?";
	}

	public virtual string GetUpgradeDesc()
	{
		return entityDesc;
	}

	public virtual void PressCoreButton()
	{
		PurchaseEntity();
	}

	public virtual string GetLevelText()
	{
		return "Level " + GetLevel();
	}

	public virtual string GetCategoryText()
	{
		return entityDesc;
	}

	public virtual Villager GetVillager()
	{
		return initialVillager;
	}

	public override void PurchasedEntity(double amount)
	{
		SetLevel(GetLevel() + 1);

		if (linkedEntityToPurchase != null)
		{
			linkedEntityToPurchase.PurchasedEntity(amount);
		}

		OnPurchased();
	}

	/// <summary>
	/// Reaching level 1 counts for a reach pledge, the top level for a max pledge.
	/// </summary>
	public virtual void OnPurchased()
	{
		if (GetLevel() == 1)
		{
			GetQuestManager().ProgressQuest(QuestID.ReachBuilding, 1, this, true);
		}

		if (IsEntityMaxLevel())
		{
			GetQuestManager().ProgressQuest(QuestID.MaxBuilding, 1, this, true);
		}

		ShowVillagers();
		GetUIManager().UpdateCurrency();
		GetUIManager().UpdatePanels();
	}

	/// <summary>
	/// A building's villager is visible once the building has been revolutionized.
	/// </summary>
	public virtual void ShowVillagers()
	{
		ShowInitialVillager(GetLevel() > 0);
	}

	public void ShowInitialVillager(bool state)
	{
		if (initialVillager != null)
		{
			initialVillager.gameObject.SetActive(state);
		}
	}

	/// <summary>
	/// The villager and the combat encounter start over with the building.
	/// </summary>
	public override void ResetEntity()
	{
		base.ResetEntity();

		if (initialVillager != null)
		{
			initialVillager.ResetEntity();
		}

		if (linkedCombatEncounter != null)
		{
			GetSaveManager().SaveData("Entity" + entityID + "CombatUnlocked", 0);
		}
	}

	public virtual bool IgnoreBuildingBasedOnBonusRequirement()
	{
		return false;
	}

	public virtual void ActionsOnArrival()
	{
	}

	public virtual bool IgnoreOnceCompleted()
	{
		return false;
	}

	public virtual bool IsBuildingTravellable()
	{
		return true;
	}

	public bool IsCurrentlyTravellable()
	{
		return IsBuildingTravellable() && IsUnlocked();
	}

	public virtual bool IsQuestable()
	{
		return false;
	}

	public virtual int GetNumberOfLinkedEntities()
	{
		return 0;
	}

	public virtual GameEntity GetLinkedEntity(int number)
	{
		return null;
	}

	public virtual bool OtherBuildingCompletedChecks()
	{
		return true;
	}

	public bool DoesBuildingPassLevelChecks()
	{
		return GetLevel() > 0;
	}

	public virtual bool ShowLaterConvo()
	{
		return true;
	}

	public virtual GoldGenBuilding GetGoldGenBuilding()
	{
		return null;
	}

	public GameEntity GetLinkedEntityToPurchase()
	{
		return linkedEntityToPurchase;
	}

	#region Cutscene

	public bool IsCutsceneSeen()
	{
		return GetSaveManager().GetSaveData("Entity" + entityID + "CutsceneSeen") == 1;
	}

	public bool ShouldPlayBuildingCutscene()
	{
		return GetConversationManager().AreCutscenesSwitchedOn() && cutsceneLines != null && cutsceneLines.Length > 0 && !IsCutsceneSeen() && ShowLaterConvo();
	}

	#endregion

	#region Combat

	public CombatEncounter GetLinkedCombatEncounter()
	{
		return linkedCombatEncounter;
	}

	public bool IsCombatEncounterComplete()
	{
		if (linkedCombatEncounter == null)
		{
			return true;
		}
		return GetSaveManager().GetSaveData("Entity" + entityID + "CombatUnlocked") == 1;
	}

	public virtual void CompleteCombatEncounter()
	{
		GetSaveManager().SaveData("Entity" + entityID + "CombatUnlocked", 1);
		GetEntourageManager().CompleteCombat();
		GetUIManager().MoveToGameEntity();
	}

	/// <summary>
	/// True while this building's unfinished encounter shows that enemy.
	/// </summary>
	public bool ShouldShowEnemyOnActiveBuilding(EnemyToShow enemyToShow)
	{
		return !IsCombatEncounterComplete() && linkedCombatEncounter.enemyToShow == enemyToShow;
	}

	/// <summary>
	/// An enemy jumps straight to a building the player is not looking at.
	/// </summary>
	public bool ShouldTeleportEnemy(EnemyToShow enemyToShow)
	{
		return ShouldShowEnemyOnActiveBuilding(enemyToShow) && GetActiveBuilding() != this;
	}

	#endregion

	#region Gold

	public void TapBuilding()
	{
		if (GetGoldGenBuilding() != null)
		{
			double amount = GetGoldGenBuilding().GetGoldPerTap();
			GetCurrencyManager().GetGold().AddCurrencyAmount(amount);
			GetUIManager().ShowCoinDisplay("+" + ConvertNumberToNiceNumber(amount));
		}
	}

	/// <summary>
	/// The gamble stakes a minute of income.
	/// </summary>
	public double GetGamblingBaseAmount()
	{
		return GetBuildingManager().GetGoldPerSec(true) * 60;
	}

	#endregion
}
