/*
 * Owns the roster of entourage members, background agitators and enemies, and places them around
 * the building that the building manager reports as active. MoveEntourage works out each member's
 * offset from the scene state (cutscene, combat, time warp, seasonal), then moves the gold tapper,
 * the agitators and the tap master. UpdateEnemies puts each enemy on the building that carries it
 * or sends it away. ActionPerSecond counts seconds toward the next enemy-of-the-state walk.
 * InitializeManager unlocks and initializes members before the first enemy update.
 */
using UnityEngine;

public class EntourageManager : Manager 
{
	public Entourage king;
	public Entourage steward;
	public Entourage sneak;
	public Entourage prManager;
	public Entourage ministerOfInfo;
	public Entourage queen;
	public Entourage enemy;
	public EnemyOfTheState enemyOfTheState;
	public Entourage goldTapper;
	public GoldTapper goldTapperAttachment;
	public TapMaster tapMaster;
	public Entourage[] backgroundAgitators;
	public Entourage[] allEntourage;
	private int enemyOfTheStateTime = 0;
	/// <summary>
	/// Initial countdown length, in effect until InitializeManager or a completed walk draws a new
	/// one.
	/// </summary>
	private int enemyOfTheStateTargetTime = 1000;
	public Enemy[] enemies;

	public int GetNumberOfSpecialSkins(SpecialType specialType)
	{
		int numberOfSkins = 0;
		for (int i = 0; i < this.allEntourage.Length; i++)
		{
			numberOfSkins += this.allEntourage[i].GetNumberOfSpecialSkins(specialType);
		}
		return numberOfSkins;
	}

	public Enemy FindEnemyByShowID(EnemyToShow showEnemy)
	{
		for (int i = 0; i < this.enemies.Length; i++)
		{
			if (showEnemy == this.enemies[i].enemyToShow)
			{
				// Returns the first match in array order, or null.
				return this.enemies[i];
			}
		}
		return null;
	}

	public Entourage FindEntourageByID(EntityID entityID)
	{
		for (int i = 0; i < this.allEntourage.Length; i++)
		{
			if (entityID == this.allEntourage[i].GetEntityID())
			{
				return this.allEntourage[i];
			}
		}
		return null;
	}

	public void MoveAllEntourage(bool state)
	{
		this.MoveEntourage(state);
		this.UpdateEnemies();
	}

	public void CompleteCombat()
	{
		this.MoveEntourage(false);
		this.UpdateEnemies();
	}

	public void UpdateEnemies()
	{
		for (int i = 0; i < this.enemies.Length; i++)
		{
			// For each enemy, the building manager reports which building carries it. A building
			// found this way can still give up the enemy to the active building when that building
			// asks to show it.
			BuildingEntity building = base.GetBuildingManager().FindEnemyOnBuilding(enemies[i].enemyToShow);
			if (building != null)
			{
				if (this.GetActiveBuilding().ShouldShowEnemyOnActiveBuilding(enemies[i].enemyToShow))
				{
					building = this.GetActiveBuilding();
					this.enemies[i].holder.gameObject.SetActive(true);
					this.enemies[i].attachedBuilding = building.entityID;
					// This runs on every update, but MoveEntourage returns early when the
					// destination is unchanged, so the enemy is not restarted.
					this.enemies[i].MoveEntourage(building.transform.position, new Vector2(3f, -3f), building.ShouldTeleportEnemy(enemies[i].enemyToShow), building.GetEntityID());
				}
				else if (building.entityID != this.enemies[i].attachedBuilding)
				{
					this.enemies[i].holder.gameObject.SetActive(true);
					this.enemies[i].attachedBuilding = building.entityID;
					this.enemies[i].MoveEntourage(building.transform.position, new Vector2(3f, -3f), building.ShouldTeleportEnemy(enemies[i].enemyToShow), building.GetEntityID());
				}
			}
			else if (!this.enemies[i].IsLeaving())
			{
				if (this.enemies[i].attachedBuilding != EntityID.None)
				{
					this.enemies[i].attachedBuilding = EntityID.None;
					if (this.enemies[i].hideInstantly)
					{
						this.enemies[i].holder.gameObject.SetActive(false);
					}
					else
					{
						// The enemy walks 6 units right of where it stands before Hide is called.
						this.enemies[i].MoveEntourage(this.enemies[i].transform.position, new Vector2(6f, 0f), false, EntityID.None);
						this.enemies[i].Hide();
					}
				}
				else
				{
					this.enemies[i].holder.gameObject.SetActive(false);
				}
			}
		}
	}

	public Entourage[] GetAllEntourage()
	{
		return this.allEntourage;
	}

	public void UpdateAllEntourage()
	{
		for (int i = 0; i < this.allEntourage.Length; i++)
		{
			this.allEntourage[i].UpdateEntourage();
		}
	}

	public override void ActionPerSecond()
	{
		if (this.enemyOfTheStateTime < this.enemyOfTheStateTargetTime)
		{
			this.enemyOfTheStateTime++;
		}
		// The counter stops at the target. If an interruption is blocked, the walk fires on the
		// first later second when all conditions pass.
		if (this.enemyOfTheStateTime >= this.enemyOfTheStateTargetTime && base.GetUIManager().AllowInterruption() && !this.InRevolution() && !this.GetBuildingManager().IsActiveBuildingCombatEncounter() && !this.GetBuildingManager().InTimeWarpOrSeasonal())
		{
			this.MoveEnemyOfTheState();
			this.enemyOfTheStateTime = 0;
			this.CalculateEnemeyOfTheStateTime();
		}
	}

	public void CalculateEnemeyOfTheStateTime()
	{
		// The integer overload excludes its upper bound, so waits run from 90 to 119 seconds.
		this.enemyOfTheStateTargetTime = UnityEngine.Random.Range(90, 120);
	}

	public override void ResetManager()
	{
		// Only members without unlockAtStart are locked. LockEntity hides each one through
		// UpdateEntourage; the saved permanent-unlock flag is not cleared.
		for (int i = 0; i < this.allEntourage.Length; i++)
		{
			if (!allEntourage[i].unlockAtStart)
			{
				allEntourage[i].LockEntity();
			}
		}
	}

	public override void InitializeManager()
	{
		for (int i = 0; i < this.allEntourage.Length; i++)
		{
			if (allEntourage[i].unlockAtStart)
			{
				// Start members are unlocked before Initialize, so the free first skin and the
				// visibility check see them as unlocked.
				allEntourage[i].UnlockEntity();
			}
			allEntourage[i].Initialize();
		}
		this.CalculateEnemeyOfTheStateTime();
		this.UpdateEnemies();
		this.goldTapperAttachment.StartTap();
		this.ShowBackgroundEntourage(false);
	}

	public Entourage GetEnemyOfTheState()
	{
		return this.enemyOfTheState;
	}

	public Entourage GetKing()
	{
		return this.king;
	}

	public Entourage GetSteward()
	{
		return this.steward;
	}

	public Entourage GetSneak()
	{
		return this.sneak;
	}

	public Entourage GetPRManager()
	{
		return this.prManager;
	}

	public Entourage GetMinisterOfInformation()
	{
		return this.ministerOfInfo;
	}

	public Entourage GetQueen()
	{
		return this.queen;
	}

	public Entourage GetEnemy()
	{
		return this.enemy;
	}

	public Entourage GetGoldTapper()
	{
		return this.goldTapper;
	}

	public TapMaster GetTapMaster()
	{
		return this.tapMaster;
	}

	public void EnterRevolution()
	{
		this.ShowBackgroundEntourage(true);
	}

	public void LeaveRevolution()
	{
		this.ShowBackgroundEntourage(false);
	}

	public void MoveEntourage(bool instant)
	{
		Vector2 position = this.GetBuildingManager().GetActiveBuilding().transform.position;
		EntityID entityID = this.GetBuildingManager().GetActiveBuilding().GetEntityID();
		for (int i = 0; i < this.allEntourage.Length; i++)
		{
			// Offset rules build on each other. Members on the left side are shifted 20 units
			// left, so an offset of (4,-2) becomes (-16,-2). The king, and a cutscene or
			// combat-backup member, are then pinned near the building. In time warp or seasonal,
			// members without unlockAtStart are pushed 300 units right.
			Vector2 vector = this.allEntourage[i].entourageOffset;

			if (EntourageOnLeft())
			{
				vector += new Vector2(-20f, 0f);
				if (this.allEntourage[i].GetEntityID() == EntityID.KingEntourage)
				{
					vector = new Vector2(-3f, -3f);
				}
				
				if (this.GetActiveBuilding().ShouldPlayBuildingCutscene())
				{
					if (this.allEntourage[i].GetEntityID() == this.GetActiveBuilding().cutsceneEntourage)
					{
						vector = new Vector2(-2f, -3f);
					}
				}
				else if (this.GetBuildingManager().IsActiveBuildingCombatEncounter() && this.allEntourage[i].GetEntityID() == this.GetActiveBuilding().GetLinkedCombatEncounter().backupEntourage)
				{
					vector = new Vector2(-2f, -3f);
				}
			}
			else if (this.GetBuildingManager().InTimeWarpOrSeasonal())
			{
				if (!this.allEntourage[i].unlockAtStart)
				{
					vector += new Vector2(300f, 0f);
				}
			}
			// Runs after the left-side rules, so in seasonal the king's offset is always (-20,0).
			if (this.GetBuildingManager().InSeasonal())
			{
				if (this.allEntourage[i].GetEntityID() == EntityID.KingEntourage)
				{
					vector = new Vector2(-20f, 0f);
				}
			}
			this.allEntourage[i].MoveEntourage(position, vector, instant, entityID);
		}
		this.MoveGoldTapper(instant);
		this.MoveAgitators(position, instant);
		this.MoveTapMaster();
	}

	public void MoveTapMaster()
	{
		this.tapMaster.ShowTapMaster(false);
		// The tap master is hidden and placed instantly. It is shown again either here or when the
		// king's StopMoving runs.
		this.tapMaster.MoveEntourage(this.GetActiveBuilding().transform.position, new Vector2(3f, -1f), true, this.GetActiveBuilding().GetEntityID());
		// A king already standing at its place never arrives again, so the tap master shows right away.
		if (!this.king.moving)
		{
			this.tapMaster.ShowTapMaster(this.tapMaster.IsUnlocked());
		}
	}

	public void MoveEnemyOfTheState()
	{
		// The instant move puts it just right of the building, and the walking move then carries
		// it about 10 units left across to the -5 offset. The second call also cancels the first
		// call's teleport timer.
		this.enemyOfTheState.MoveEntourage(this.GetActiveBuilding().transform.position, new Vector2(5f, -1f), true, this.GetActiveBuilding().GetEntityID());
		this.enemyOfTheState.MoveEntourage(this.GetActiveBuilding().transform.position, new Vector2(-5f, -1f), false, this.GetActiveBuilding().GetEntityID());

		this.enemyOfTheState.OnStart();
	}

	public void MoveGoldTapper(bool instant)
	{
		if (this.GetCurrencyManager().IsGoldTapperActive())
		{
			BuildingEntity building = this.GetBuildingManager().BestTapBuilding();
			Vector2 position = building.transform.position;
			this.goldTapper.MoveEntourage(position, new Vector2(-3f, -1f), instant, building.GetEntityID());
			this.goldTapperAttachment.attachedBuildingToTap = building;
		}
		else
		{
			// With no active tapping, the tapper parks at (-13,-1) with no building. The Vector3
			// is converted to Vector2.
			this.goldTapper.MoveEntourage(new Vector3(-10f, 0f, 0f), new Vector2(-3f, -1f), instant, EntityID.None);
		}
	}

	private void MoveAgitators(Vector2 movePosition, bool instant)
	{
		if (this.GetBuildingManager().InTimeWarpOrSeasonal())
		{
			// This is an absolute position and ignores the building, like the +300 push of
			// non-start members in time warp or seasonal.
			this.MoveBackgroundAgitators(new Vector2(300f, 0f), instant);
		}
		else if (this.GetBuildingManager().GetActiveCombatEncounter() != null)
		{
			if (this.GetBuildingManager().IsActiveBuildingCombatEncounter())
			{
				this.MoveBackgroundAgitators(movePosition + new Vector2(-20f, 0f), instant);
			}
			else
			{
				this.MoveBackgroundAgitators(movePosition, instant);
			}
		}
		else
		{
			this.MoveBackgroundAgitators(movePosition, instant);
		}
	}

	public void ShowBackgroundEntourage(bool state)
	{
		for (int i = 0; i < this.backgroundAgitators.Length; i++)
		{
			this.backgroundAgitators[i].holder.gameObject.SetActive(state);
		}
	}

	public void MoveBackgroundAgitators(Vector2 movePosition, bool instant)
	{
		for (int i = 0; i < this.backgroundAgitators.Length; i++)
		{
			this.backgroundAgitators[i].MoveEntourage(movePosition, this.backgroundAgitators[i].entourageOffset, instant, EntityID.None);
		}
	}

	public bool EntourageOnLeft()
	{
		// Left-side placement applies during a cutscene, at the wasteland reward building, or
		// while the active building's combat encounter is unfinished.
		if (this.GetActiveBuilding().ShouldPlayBuildingCutscene())
		{
			return true;
		}
		if (this.GetActiveBuilding().GetEntityID() == EntityID.BuildingWastelandReward)
		{
			return true;
		}
		if (!this.GetActiveBuilding().IsCombatEncounterComplete())
		{
			return true;
		}
		return false;
	}
}
