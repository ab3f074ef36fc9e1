/// <summary>
/// Bonus kinds; ResearchManager.bonusValues holds one slot per value.
/// </summary>
public enum BonusID
{
	None,
	BonusGold,
	BonusHealth,
	BonusDamage,
	BonusMaxUnrest,
	BonusQuestReward
}
