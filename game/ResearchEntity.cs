using UnityEngine;

/// <summary>
/// Gives its bonus per level to the research manager's total for its BonusID.
/// </summary>
public class ResearchEntity : GameEntity
{
	public BonusID bonusID;
	public double bonusPerLevel;

	public double GetBonusAmount()
	{
		return GetLevel() * bonusPerLevel;
	}

	public void UpdateBonusValues()
	{
		GetResearchManager().UpdateBonusValue(bonusID, GetBonusAmount());
	}

	public override void PurchasedEntity(double amount)
	{
		base.PurchasedEntity(amount);
		GetResearchManager().UpdateAllBonusValues();
	}
}
