using UnityEngine;

/// <summary>
/// The raid building: its core button opens the raid, which grants one of its rewards at random.
/// RaidUI sets it to level 1 after a raid, so there is one raid until the next reset.
/// </summary>
public class WastelandRewards : BuildingEntity
{
	public RewardEntity[] wastelandRewards;

	public RewardEntity GetRandomWastelandReward()
	{
		if (wastelandRewards.Length == 0)
		{
			return null;
		}
		return wastelandRewards[Random.Range(0, wastelandRewards.Length)];
	}

	public override void PressCoreButton()
	{
		GetUIManager().ShowRaidUI();
	}

	public override bool ShowChoicePanel()
	{
		return true;
	}

	public override bool ShowBuildingUpgradePanel()
	{
		return false;
	}

	public override string GetUpgradeName()
	{
		return "Raid?";
	}

	public override string GetUpgradeDesc()
	{
		if (GetLevel() == 0)
		{
			return "Raid the wasteland for loot.";
		}
		return "The wasteland has already been raided.";
	}

	public override string GetLevelText()
	{
		return "Not upgradable";
	}
}
