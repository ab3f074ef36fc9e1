using System;
using UnityEngine;

/// <summary>
/// A reward paid for by watching an ad, once a day. The offline gold reward gives the gold made
/// while away.
/// </summary>
public class AdReward : RewardEntity
{
	public bool offlineGoldReward;

	public override bool IsAdReward()
	{
		return true;
	}

	public override double GetRewardAmount()
	{
		if (offlineGoldReward)
		{
			return GetCurrencyManager().GetOfflineGoldAmount();
		}
		return base.GetRewardAmount();
	}

	int GetToday()
	{
		return (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay);
	}

	public bool CanBePurchasedToday()
	{
		return GetSaveManager().GetSaveData("Entity" + entityID + "AdDay") != GetToday();
	}

	public override bool CanAfford()
	{
		return CanBePurchasedToday();
	}

	/// <summary>
	/// Opens the ad screen; AdvertUI gives the reward once the ad is watched to the end.
	/// </summary>
	public override bool PurchaseEntity()
	{
		if (CanBePurchasedToday())
		{
			GetUIManager().ShowAdvert(this);
			return true;
		}
		return false;
	}

	public override void PurchasedEntity(double amount)
	{
		GetSaveManager().SaveData("Entity" + entityID + "AdDay", GetToday());
		base.PurchasedEntity(amount);
	}
}
