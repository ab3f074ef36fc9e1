/*
 * A building-anchored character whose shown skin and unlock state are read from save data, and
 * which walks sideways to a target and reports when it gets there. MoveEntourage sets the target,
 * the facing and the start position, and LateUpdate steps the transform each frame until it
 * crosses the target, then calls StopMoving. StopMoving commits the pending building, restores the
 * resting facing and calls the OnStop hook. UpdateEntourage reapplies the active skin's animator
 * controller and shows the holder only while the entity is unlocked.
 */
using UnityEngine;
using System.Collections;

public class Entourage : GameEntity 
{
	/// <summary>
	/// Building chosen by the latest MoveEntourage call, copied into attachedBuilding only on
	/// arrival in StopMoving.
	/// </summary>
	public EntityID tempAttachedBuilding;
	public EntityID attachedBuilding;
	public bool unlockAtStart;
	public Transform holder;
	public Animator animator;
	public string longDesc;
	/// <summary>
	/// Resting facing applied on arrival, taken from the sign of the last offset: a negative x
	/// offset ends facing right.
	/// </summary>
	private bool faceLeft;
	public bool moving;
	public ConversationEntity conversationEntity;
	public Vector2 targetDestination = new Vector2(0f, 0f);
	public ResearchHolder entourageSkins;
	public AdReward adReward;
	public ResearchHolder researchHolder;
	public BonusID bonusID;
	public string unlockedText;
	public EmpowerEntity empowerEntity;
	public Vector2 entourageOffset;

	public override EmpowerEntity GetEmpowerEntity()
	{
		return this.empowerEntity;
	}

	public override string GetLongDesc()
	{
		return this.longDesc;
	}

	public string GetEntourageTotalString()
	{
		if (this.bonusID == BonusID.BonusMaxUnrest)
		{
			// Gold, health and damage values are stored as fractions and scaled to percent, so
			// 0.25 reads "+25% Gold"; max unrest is shown raw. Any bonus not matched above falls
			// through to the damage text.
			return "+" + this.researchHolder.GetResearchValue(BonusID.BonusMaxUnrest) + " Max Unrest";
		}
		if (this.bonusID == BonusID.BonusGold)
		{
			return "+" + this.researchHolder.GetResearchValue(BonusID.BonusGold) * 100.0 + "% Gold";
		}
		if (this.bonusID == BonusID.BonusHealth)
		{
			return "+" + this.researchHolder.GetResearchValue(BonusID.BonusHealth) * 100.0 + "% Health";
		}
		return "+" + this.researchHolder.GetResearchValue(BonusID.BonusDamage) * 100.0 + "% Damage";
	}

	public AdReward GetAdReward()
	{
		return this.adReward;
	}

	public override bool IsUnlocked()
	{
		return base.IsUnlocked();
	}

	private void Awake()
	{
		if (base.GetComponent<ConversationEntity>() != null)
		{
			this.conversationEntity = base.GetComponent<ConversationEntity>();
		}
		this.targetDestination = base.transform.position;
	}

	public int GetNumberOfSpecialSkins(SpecialType newSpecialType)
	{
		ResearchEntity[] research = this.entourageSkins.research;
		int numberOfSkins = 0;
		if (research.Length > 0)
		{
			for (int i = 0; i < research.Length; i++)
			{
				// Every entry in the skin list must be an EntourageSkin, or the cast throws.
				EntourageSkin entourageSkin = (EntourageSkin)research[i];
				if (entourageSkin.IsSpecialTypeAndUnlocked(newSpecialType))
				{
					numberOfSkins++;
				}
			}
		}
		return numberOfSkins;
	}

	public void Initialize()
	{
		ResearchEntity[] research = this.entourageSkins.research;
		// The first listed skin is granted for free. EntourageSkin.PurchasedEntity sets its level
		// to 1 and makes it the active skin.
		if (research.Length > 0 && !research[0].IsUnlocked())
		{
			research[0].PurchasedEntity(0.0);
		}
		this.UpdateEntourage();
	}

	public bool IsPermUnlocked()
	{
		// Only a stored value of exactly 1 counts; a missing key is not read as 1.
		return this.GetSaveManager().GetSaveData("PermUnlock" + this.entityID) == 1;
	}

	public override void UnlockEntity()
	{
		base.UnlockEntity();
		// Persists the unlock apart from the entity level, so IsPermUnlocked stays true after a
		// LockEntity.
		this.GetSaveManager().SaveData("PermUnlock" + this.entityID, 1);
		this.UpdateEntourage();
	}

	public override void LockEntity()
	{
		base.LockEntity();
		this.UpdateEntourage();
	}

	public virtual void UpdateEntourage()
	{
		this.SetSkin();
		if (this.IsUnlocked())
		{
			this.holder.gameObject.SetActive(true);
			return;
		}
		this.holder.gameObject.SetActive(false);
	}

	public override Sprite GetEntityIcon()
	{
		if (this.GetActiveEntourageSkin() != null)
		{
			return this.GetActiveEntourageSkin().GetEntityIcon();
		}
		return null;
	}

	public override void PurchasedEntity(double amount)
	{
		base.SetLevel(1);
		this.GetSaveManager().SaveData("PermUnlock" + this.entityID, 1);
		// Refreshes every entourage member through the manager, not just this one.
		base.GetEntourageManager().UpdateAllEntourage();
	}

	public ConversationEntity GetConversationEntity()
	{
		return this.conversationEntity;
	}

	public EntourageSkin GetActiveEntourageSkin()
	{
		if (this.entourageSkins != null)
		{
			ResearchEntity[] research = this.entourageSkins.research;
			for (int i = 0; i < research.Length; i++)
			{
				// The stored active ID is compared as an int. If nothing matches, such as a
				// never-saved key, no skin is found and SetSkin leaves the current controller in
				// place.
				if ((int)research[i].entityID == this.GetActiveSkinID())
				{
					return (EntourageSkin)research[i];
				}
			}
		}
		return null;
	}

	public void SetSkin()
	{
		if (this.GetActiveEntourageSkin() != null)
		{
			this.SetAnimationController(this.GetActiveEntourageSkin().GetSkin());
		}
	}
	
	public void SetNewActiveSkin(EntityID skinEntityID)
	{
		this.SaveActiveSkinID(skinEntityID);
		this.GetEntourageManager().UpdateAllEntourage();
		this.GetUIManager().UpdatePanels();
	}

	public int GetActiveSkinID()
	{
		return this.GetSaveManager().GetSaveData("Entity" + this.entityID + "ActiveSkin");
	}

	public void SaveActiveSkinID(EntityID skinEntityID)
	{
		this.GetSaveManager().SaveData("Entity" + this.entityID + "ActiveSkin", (int)skinEntityID);
	}

	public void SetAnimationController(AnimatorOverrideController newController)
	{
		// Skipping an unchanged controller keeps the repeated UpdateEntourage calls from
		// restarting AdjustSkin.
		if (this.animator.runtimeAnimatorController != newController)
		{
			this.animator.runtimeAnimatorController = newController;
			base.StartCoroutine(this.AdjustSkin());
		}
	}

	private IEnumerator AdjustSkin()
	{
		// Flips the Moving parameter for one frame and then restores its old value, so the new
		// controller sees a change on that parameter.
		bool newState = this.animator.GetBool("Moving");
		if (newState)
		{
			this.animator.SetBool("Moving", false);
		}
		else
		{
			this.animator.SetBool("Moving", true);
		}
		yield return new WaitForEndOfFrame();
		this.animator.SetBool("Moving", newState);
		yield break;
	}

	public void MoveEntourage(Vector2 newPosition, Vector2 newPlace, bool instant, EntityID newAttachedBuilding)
	{
		// A repeat call for the same destination leaves the walk, the facing and the teleport
		// timer untouched.
		if (this.targetDestination == newPosition + newPlace)
		{
			return;
		}
		this.tempAttachedBuilding = newAttachedBuilding;
		this.targetDestination = newPosition + newPlace;
		if (newPlace.x < 0f)
		{
			this.faceLeft = false;
		}
		else
		{
			this.faceLeft = true;
		}
		// Move always translates along local left. FaceRight turns the transform 180 degrees about
		// y, so local left then points right in world space.
		if (base.transform.position.x < this.targetDestination.x)
		{
			this.FaceRight();
		}
		else
		{
			this.FaceLeft();
		}
		if (instant)
		{
			// Instant moves stop 0.1 short on the side the character came from, so LateUpdate
			// still takes one step across the target and calls StopMoving. For example, at x=50
			// with a target of 20, it lands at 20.1 and steps left past 20. Landing exactly on the
			// target would match neither LateUpdate branch, and moving would stay true.
			if (base.transform.position.x >= this.targetDestination.x)
			{
				base.transform.position = this.targetDestination + new Vector2(0.1f, 0f);
			}
			else
			{
				base.transform.position = this.targetDestination + new Vector2(-0.1f, 0f);
			}
		}
		else
		{
			// Only x is walked; y snaps to the target row at once.
			base.transform.position = new Vector2(base.transform.position.x, this.targetDestination.y);
		}
		this.moving = true;
		if (this.animator.isActiveAndEnabled)
		{
			this.animator.SetBool("Moving", this.moving);
		}
		// Cancels the catch-up timer of any earlier move, along with any running AdjustSkin.
		base.StopAllCoroutines();
		base.StartCoroutine(this.TeleportEntourageIEnumerator(newPosition));
	}

	private IEnumerator TeleportEntourageIEnumerator(Vector2 newPosition)
	{
		yield return new WaitForSeconds(2.0f);
		this.TeleportEntourage(newPosition);
		yield break;
	}

	public void TeleportEntourage(Vector2 newPosition)
	{
		// After two seconds, a character still more than 10 units away jumps to 10 units short.
		// For example, at x=0 with a target of 40 it jumps to 30, leaving about 3.3 seconds of
		// walking at 3 units per second.
		if (base.transform.position.x < this.targetDestination.x)
		{
			if (base.transform.position.x < this.targetDestination.x - 10.0f)
			{
				base.transform.position = new Vector2(this.targetDestination.x - 10.0f, base.transform.position.y);
			}
		}
		else if (base.transform.position.x > this.targetDestination.x + 10.0f)
		{
			base.transform.position = new Vector2(this.targetDestination.x + 10.0f, base.transform.position.y);
		}
	}

	public virtual void StopMoving()
	{
		if (this.attachedBuilding != this.tempAttachedBuilding)
		{
			this.attachedBuilding = this.tempAttachedBuilding;
		}
		if (this.animator.isActiveAndEnabled)
		{
			this.animator.SetBool("Moving", false);
		}
		this.moving = false;
		this.FaceNormalPositions();
		// The tap master, hidden while the court moves, shows again once the king has arrived.
		if (this.GetEntityID() == EntityID.KingEntourage)
		{
			TapMaster tapMaster = this.GetEntourageManager().GetTapMaster();
			tapMaster.ShowTapMaster(tapMaster.IsUnlocked());
		}
		this.OnStop();
	}

	/// <summary>
	/// Empty hook that subclasses override to react after StopMoving has finished.
	/// </summary>
	public virtual void OnStop()
	{
	}

	private void FaceLeft()
	{
		base.transform.eulerAngles = new Vector3(0f, 0f, 0f);
	}

	private void FaceRight()
	{
		base.transform.eulerAngles = new Vector3(0f, 180f, 0f);
	}

	private void FaceNormalPositions()
	{
		if (this.faceLeft)
		{
			this.FaceLeft();
			return;
		}
		this.FaceRight();
	}

	private void Move()
	{
		// Speed is 3 world units per second. The direction comes only from the transform's
		// rotation.
		base.transform.Translate(Vector2.left * Time.deltaTime * 3f);
	}

	private void LateUpdate()
	{
		if (this.moving)
		{
			// Each branch stops on the first frame the position reaches or passes the target, so
			// overshoot is at most one frame's step.
			if (base.transform.position.x < this.targetDestination.x)
			{
				this.Move();
				if (base.transform.position.x >= this.targetDestination.x)
				{
					this.StopMoving();
				}
			}
			if (base.transform.position.x > this.targetDestination.x)
			{
				this.Move();
				if (base.transform.position.x <= this.targetDestination.x)
				{
					this.StopMoving();
				}
			}
		}
	}
}
