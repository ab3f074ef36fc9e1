/*
 * A skin for one entourage member that is bought once and then owned: any nonzero level counts as
 * owned and fully upgraded. Buying or pressing an owned skin makes it the member's active skin.
 * Pressing one not owned opens the shop at its pack or forwards to its reward panel. Cost type and
 * amount come from the linked reward entity, or are none and zero without one.
 */
using UnityEngine;

public class EntourageSkin : ResearchEntity 
{
	public Entourage entourage;
	public AnimatorOverrideController skin;
	public RewardEntity rewardEntity;
	public EntityID fromPack;
	public SpecialType specialType;
	public bool showInList = true;

	// Specials
	public bool IsSpecialTypeAndUnlocked(SpecialType newSpecialType)
	{
		if (newSpecialType == this.specialType && this.IsUnlocked())
		{
			return true;
		}
		return false;
	}

	public bool IsNormalSkin()
	{
		if (this.specialType == SpecialType.None)
		{
			return true;
		}
		return false;
	}

	public Sprite GetSpecialTypeIcon()
	{
		// Indexed by the enum's integer value, so the UI icon array needs an entry for every
		// special type.
		return base.GetUIManager().specialTypeIcons[(int)this.specialType];
	}

	public bool IsFromPack()
	{
		if (this.fromPack == EntityID.None)
		{
			return false;
		}
		return true;
	}

	public override string GetEntityName()
	{
		return this.entityName;
	}

	public override string GetEntityDesc()
	{
		return this.entityDesc;
	}

	public override bool IsEntityMaxLevel()
	{
		if (this.GetLevel() == 0)
		{
			return false;
		}
		return true;
	}

	public override void PurchasedEntity(double amount)
	{
		base.SetLevel(1);
		if (this.IsUnlocked())
		{
			// Saving the new active skin also refreshes every entourage member and the UI panels
			// through SetNewActiveSkin.
			this.entourage.SetNewActiveSkin(base.entityID);
		}
		// In C#, | binds tighter than &&, so the null check guards both cost-type comparisons.
		if (this.rewardEntity != null && this.rewardEntity.costType == ResourceID.Gems | this.rewardEntity.costType == ResourceID.Seasonal)
		{
			this.GetUIManager().PressReturnButton();
		}
		this.GetResearchManager().UpdateAllBonusValues();
	}

	public RewardEntity GetRewardEntity()
	{
		return this.rewardEntity;
	}

	public void PressSkinButton()
	{
		if (this.IsUnlocked())
		{
			this.entourage.SetNewActiveSkin(base.entityID);
		}
		else if (this.IsFromPack())
		{
			if (this.IsNormalSkin())
			{
				// Normal and special pack skins open different shop tabs. The pack panel is then
				// looked up by its ID.
				base.GetUIManager().ShowShopUI(4);
			}
			else
			{
				base.GetUIManager().ShowShopUI(5);
			}
			base.GetUIManager().shopUI.normalScrollHolder.FindPanelByEntityID((int)this.fromPack);
		}
		else if (this.rewardEntity != null)
		{
			this.rewardEntity.PressPanelButton();
		}
	}

	public AnimatorOverrideController GetSkin()
	{
		return this.skin;
	}

	public override ResourceID GetCostType()
	{
		if (this.GetRewardEntity() != null)
		{
			return this.GetRewardEntity().costType;
		}
		return ResourceID.None;
	}

	public override double GetCostAmount()
	{
		if (this.GetRewardEntity() != null)
		{
			return this.GetRewardEntity().GetCostAmount();
		}
		return 0.0;
	}
}
