using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The buildings of the main line, of the future and of the season; the active one is saved by id.
/// </summary>
public class BuildingManager : Manager
{
	public BuildingEntity[] buildings;
	public BuildingEntity[] timeWarpBuildings;
	public BuildingEntity[] seasonalBuildings;

	public BuildingEntity[] GetAllBuildings()
	{
		List<BuildingEntity> allBuildings = new List<BuildingEntity>(buildings);
		allBuildings.AddRange(timeWarpBuildings);
		allBuildings.AddRange(seasonalBuildings);
		return allBuildings.ToArray();
	}

	/// <summary>
	/// The places are set up at once here; MoveToBuilding needs the UI, which starts last.
	/// </summary>
	public override void InitializeManager()
	{
		BuildingEntity[] allBuildings = GetAllBuildings();

		for (int i = 0; i < allBuildings.Length; i++)
		{
			allBuildings[i].UpdateEntity();
			allBuildings[i].ShowVillagers();
		}

		GetEntourageManager().MoveAllEntourage(true);
	}

	public override void ResetManager()
	{
		BuildingEntity[] allBuildings = GetAllBuildings();

		for (int i = 0; i < allBuildings.Length; i++)
		{
			allBuildings[i].ResetEntity();
			allBuildings[i].ShowVillagers();
		}
	}

	/// <summary>
	/// The first building of the main line until another is saved.
	/// </summary>
	public BuildingEntity GetActiveBuilding()
	{
		BuildingEntity building = FindBuildingById((EntityID)GetSaveManager().GetSaveData("ActiveBuilding"));

		if (building == null)
		{
			return buildings[0];
		}
		return building;
	}

	public BuildingEntity FindBuildingById(EntityID entityID)
	{
		BuildingEntity[] allBuildings = GetAllBuildings();

		for (int i = 0; i < allBuildings.Length; i++)
		{
			if (allBuildings[i].GetEntityID() == entityID)
			{
				return allBuildings[i];
			}
		}
		return null;
	}

	public WastelandRewards GetWastelandRewardBuilding()
	{
		return (WastelandRewards)FindBuildingById(EntityID.BuildingWastelandReward);
	}

	public void MoveToBuilding(EntityID entityID, bool instant, bool showUI)
	{
		GetUIManager().SetMovingToGameEntity();
		GetSaveManager().SaveData("ActiveBuilding", (int)entityID);
		GetEntourageManager().MoveAllEntourage(instant);
		GetActiveBuilding().ShowVillagers();
		GetActiveBuilding().ActionsOnArrival();

		if (showUI)
		{
			GetUIManager().MoveToGameEntity();
			GetConversationManager().StartConversation();
		}
	}

	/// <summary>
	/// Moves along the active building's line once it lets the player pass, skipping buildings
	/// that ask to be ignored.
	/// </summary>
	public void MoveToNextBuilding()
	{
		BuildingEntity[] line = InSeasonal() ? seasonalBuildings : InTimeWarpOrSeasonal() ? timeWarpBuildings : buildings;

		if (!GetActiveBuilding().OtherBuildingCompletedChecks())
		{
			return;
		}

		for (int i = System.Array.IndexOf(line, GetActiveBuilding()) + 1; i < line.Length; i++)
		{
			if (!line[i].IgnoreOnceCompleted() && !line[i].IgnoreBuildingBasedOnBonusRequirement())
			{
				MoveToBuilding(line[i].GetEntityID(), false, true);
				return;
			}
		}
	}

	public bool InTimeWarpOrSeasonal()
	{
		return System.Array.IndexOf(timeWarpBuildings, GetActiveBuilding()) >= 0 || InSeasonal();
	}

	public bool InSeasonal()
	{
		return System.Array.IndexOf(seasonalBuildings, GetActiveBuilding()) >= 0;
	}

	public double GetGoldPerSec(bool withBonus)
	{
		double goldPerSec = 0;

		for (int i = 0; i < buildings.Length; i++)
		{
			if (buildings[i].GetGoldGenBuilding() != null)
			{
				goldPerSec += buildings[i].GetGoldGenBuilding().GetGoldPerSec();
			}
		}

		if (withBonus)
		{
			goldPerSec *= 1 + GetBonus(BonusID.BonusGold);
		}
		return goldPerSec;
	}

	/// <summary>
	/// The owned gold building whose tap gives most; the active building while none is owned.
	/// </summary>
	public BuildingEntity BestTapBuilding()
	{
		BuildingEntity best = null;

		for (int i = 0; i < buildings.Length; i++)
		{
			GoldGenBuilding goldGenBuilding = buildings[i].GetGoldGenBuilding();

			if (goldGenBuilding != null && goldGenBuilding.IsUnlocked() && (best == null || goldGenBuilding.GetGoldPerTap() > best.GetGoldGenBuilding().GetGoldPerTap()))
			{
				best = goldGenBuilding;
			}
		}

		if (best == null)
		{
			return GetActiveBuilding();
		}
		return best;
	}

	/// <summary>
	/// Percent of the main line's buildings above level 0.
	/// </summary>
	public double GetDominationAmount()
	{
		int owned = 0;

		for (int i = 0; i < buildings.Length; i++)
		{
			if (buildings[i].GetLevel() > 0)
			{
				owned++;
			}
		}
		return 100.0 * owned / buildings.Length;
	}

	/// <summary>
	/// Among the questable buildings, the one n places after the first at level 0 (-1 is the last
	/// owned); null out of range.
	/// </summary>
	public BuildingEntity GetNextQuestableBuilding(int n)
	{
		List<BuildingEntity> questable = new List<BuildingEntity>();

		for (int i = 0; i < buildings.Length; i++)
		{
			if (buildings[i].IsQuestable())
			{
				questable.Add(buildings[i]);
			}
		}

		int first = questable.FindIndex(building => building.GetLevel() == 0);

		if (first < 0)
		{
			first = questable.Count;
		}

		if (first + n < 0 || first + n >= questable.Count)
		{
			return null;
		}
		return questable[first + n];
	}

	/// <summary>
	/// The encounter of the first main-line building whose fight is not yet won.
	/// </summary>
	public CombatEncounter GetActiveCombatEncounter()
	{
		for (int i = 0; i < buildings.Length; i++)
		{
			if (buildings[i].GetLinkedCombatEncounter() != null && !buildings[i].IsCombatEncounterComplete())
			{
				return buildings[i].GetLinkedCombatEncounter();
			}
		}
		return null;
	}

	public bool IsActiveBuildingCombatEncounter()
	{
		return GetActiveCombatEncounter() != null && GetActiveBuilding().GetLinkedCombatEncounter() == GetActiveCombatEncounter();
	}

	public BuildingEntity FindEnemyOnBuilding(EnemyToShow enemyToShow)
	{
		BuildingEntity[] allBuildings = GetAllBuildings();

		for (int i = 0; i < allBuildings.Length; i++)
		{
			if (allBuildings[i].GetLinkedCombatEncounter() != null && !allBuildings[i].IsCombatEncounterComplete() && allBuildings[i].GetLinkedCombatEncounter().enemyToShow == enemyToShow)
			{
				return allBuildings[i];
			}
		}
		return null;
	}
}
