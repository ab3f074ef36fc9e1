/*
 * Keeps a running total per achievement in saved doubles, keyed by the achievement id, and submits
 * the saved raid count as a leaderboard score.
 */
using Prime31;

/// <summary>
/// Saved achievement values and the raid leaderboard.
/// </summary>
public class AchievementManager : Manager
{
	public string raidLeaderboardID;

	public void IncreaseAchievementValue(EntityID achievementID, double amount)
	{
		GetSaveManager().SaveDataDouble("Achievement" + achievementID, GetAchievementValue(achievementID) + amount);
	}

	public double GetAchievementValue(EntityID achievementID)
	{
		return GetSaveManager().GetSaveDataDouble("Achievement" + achievementID);
	}

	public void ReportRaiderLeaderboard()
	{
		// The raid count is cast to long, dropping any fraction.
		PlayGameServices.submitScore(raidLeaderboardID, (long)GetCurrencyManager().GetTotalRaidNumber().GetCurrencyAmount());
	}
}
