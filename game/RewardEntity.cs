using UnityEngine;

/// <summary>
/// A reward: an amount of a resource and, optionally, an entity it grants. Its level does not
/// change, so it can be given any number of times.
/// </summary>
public class RewardEntity : GameEntity
{
	public ResourceID rewardType;
	public double rewardAmount;
	public GameEntity grantedEntity;

	public ResourceID GetRewardType()
	{
		return rewardType;
	}

	public virtual double GetRewardAmount()
	{
		return rewardAmount;
	}

	public virtual bool IsAdReward()
	{
		return false;
	}

	/// <summary>
	/// Unrest is cut by the amount in percent, the gold tapper runs for the amount in seconds,
	/// any other resource gets the amount added.
	/// </summary>
	public override void PurchasedEntity(double amount)
	{
		switch (rewardType)
		{
			case ResourceID.None:
				break;
			case ResourceID.Unrest:
				GetGameManager().ReduceUnrest(GetRewardAmount());
				break;
			case ResourceID.GoldTapper:
				GetCurrencyManager().AddGoldTapperTime(GetRewardAmount());
				break;
			default:
				GetCurrencyManager().FindCurrencyByID(rewardType).AddCurrencyAmount(GetRewardAmount());
				break;
		}

		if (grantedEntity != null)
		{
			grantedEntity.PurchasedEntity(amount);
		}
	}
}
