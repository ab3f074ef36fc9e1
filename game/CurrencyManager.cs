/*
 * Holds the game's currencies and finds the spendable ones by resource id. Each second it adds the
 * gold rate to gold, counts that toward gold quests, and ticks a running tournament's timer down.
 * When the player returns, SetOfflineTime credits gold for the time away and keeps the amount so
 * the offline ad reward can read it. It also keeps the saved villager level multiplier index and
 * the gold tapper's end time.
 */
using System;
using UnityEngine;

/// <summary>
/// Holds the currencies and counters, makes gold each second and reports offline gold.
/// </summary>
public class CurrencyManager : Manager
{
	public Currency gold;
	public Currency gems;
	public Currency seasonal;
	public Currency unrest;
	public Currency prestige;
	public Currency doublePrestige;
	public Currency prestigeNumber;
	public Currency highScore;
	public Currency score;
	public Currency orcRank;
	public Currency totalRaidNumber;
	public Currency questCompleteNumber;
	public Currency tournamentTime;
	public Currency[] tournamentScores;

	/// <summary>
	/// Set only by SetOfflineTime; it is 0 until that runs and is reset to 0 during a revolution.
	/// </summary>
	private double offlineGoldAmount;

	public Currency GetGold() { return gold; }
	public Currency GetGems() { return gems; }
	public Currency GetSeasonal() { return seasonal; }
	public Currency GetUnrest() { return unrest; }
	public Currency GetPrestige() { return prestige; }
	public Currency GetDoublePrestige() { return doublePrestige; }
	public Currency GetPrestigeNumber() { return prestigeNumber; }
	public Currency GetHighScore() { return highScore; }
	public Currency GetScore() { return score; }
	public Currency GetOrcRank() { return orcRank; }
	public Currency GetTotalRaidNumber() { return totalRaidNumber; }
	public Currency GetQuestCompleteNumber() { return questCompleteNumber; }
	public Currency GetTournamentTime() { return tournamentTime; }

	public Currency GetTournamentScore(int number)
	{
		return tournamentScores[number];
	}

	public Currency FindCurrencyByID(ResourceID resourceID)
	{
		// Only these six are searched, so the counters, scores and tournament currencies cannot be
		// found by id; the first match wins.
		Currency[] currencies = { gold, gems, seasonal, unrest, prestige, doublePrestige };

		for (int i = 0; i < currencies.Length; i++)
		{
			if (currencies[i].resourceID == resourceID)
			{
				return currencies[i];
			}
		}
		return null;
	}

	public Sprite FindResourceIcon(ResourceID resourceID)
	{
		Currency currency = FindCurrencyByID(resourceID);
		return currency != null ? currency.icon : null;
	}

	public string FindResourceName(ResourceID resourceID)
	{
		Currency currency = FindCurrencyByID(resourceID);
		return currency != null ? currency.currencyName : "";
	}

	/// <summary>
	/// No gold is made offline during a revolution.
	/// </summary>
	public override void SetOfflineTime(double seconds)
	{
		offlineGoldAmount = 0;

		if (!InRevolution())
		{
			// Uses the bonus-included rate: 2 gold a second over 3600 seconds away gives 7200.
			offlineGoldAmount = GetBuildingManager().GetGoldPerSec(true) * seconds;
			gold.AddCurrencyAmount(offlineGoldAmount);
		}
	}

	public double GetOfflineGoldAmount()
	{
		return offlineGoldAmount;
	}

	public double GetQuestMaxUnrestAmount()
	{
		return questCompleteNumber.GetCurrencyAmount() * GetQuestManager().GetQuestRewardAmount();
	}

	/// <summary>
	/// Prestige points a flee would give: the domination percent, doubled once its reward is taken.
	/// </summary>
	public double GetDominiationConversion()
	{
		// The percentage is floored first, so 66.67% domination gives 66 points, or 132 when
		// doubled.
		double points = Math.Floor(GetBuildingManager().GetDominationAmount());

		if (doublePrestige.GetCurrencyAmount() > 0)
		{
			points *= 2;
		}
		return points;
	}

	/// <summary>
	/// 0 to 4 for x1, x5, x10, x25 and xMAX.
	/// </summary>
	public int GetVillagerLevelMultiplier()
	{
		return GetSaveManager().GetSaveData("VillagerLevelMultiplier");
	}

	public void IncreaseVillagerLevelMultiplier()
	{
		// Wraps from 4 back to 0, so repeated presses cycle x1, x5, x10, x25, xMAX, then x1 again.
		GetSaveManager().SaveData("VillagerLevelMultiplier", (GetVillagerLevelMultiplier() + 1) % 5);
	}

	public bool IsGoldTapperActive()
	{
		// The end time is in Unix seconds, and the tapper counts as active strictly before it.
		return GetSaveManager().GetSaveDataDouble("GoldTapperEndTime") > DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	public void AddGoldTapperTime(double seconds)
	{
		// Time is added to the later of the saved end and now, so it stacks while the tapper is
		// active and starts from now once expired. Example: an end 100 s away plus 60 gives 160 s
		// left.
		double endTime = Math.Max(GetSaveManager().GetSaveDataDouble("GoldTapperEndTime"), DateTimeOffset.UtcNow.ToUnixTimeSeconds());
		GetSaveManager().SaveDataDouble("GoldTapperEndTime", endTime + seconds);
		GetEntourageManager().MoveGoldTapper(false);
	}

	public override void ActionPerSecond()
	{
		if (!InRevolution())
		{
			double goldPerSec = GetBuildingManager().GetGoldPerSec(true);
			gold.AddCurrencyAmount(goldPerSec);
			GetQuestManager().ProgressQuest(QuestID.EarnGold, goldPerSec, null, true);
		}

		if (GetTournamentManager().TournamentActive() && !GetTournamentManager().IsTournamentOver())
		{
			// Counts down by one each second while a tournament is active and not over.
			tournamentTime.AddCurrencyAmount(-1);
		}
	}
}
