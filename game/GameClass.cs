using System;
using UnityEngine;

/// <summary>
/// Base of every script: reaches the scene's managers through the GameManager and holds the
/// shared formatting helpers.
/// </summary>
public class GameClass : MonoBehaviour
{
	private static GameManager gameManager;

	/// <summary>
	/// Null while the loaded scene has no GameManager.
	/// </summary>
	public GameManager GetGameManager()
	{
		if (gameManager == null)
		{
			gameManager = FindObjectOfType<GameManager>();
		}
		return gameManager;
	}

	public UIManager GetUIManager()
	{
		return GetGameManager().uiManager;
	}

	public SaveManager GetSaveManager()
	{
		return GetGameManager().saveManager;
	}

	public CurrencyManager GetCurrencyManager()
	{
		return GetGameManager().currencyManager;
	}

	public BuildingManager GetBuildingManager()
	{
		return GetGameManager().buildingManager;
	}

	public EntourageManager GetEntourageManager()
	{
		return GetGameManager().entourageManager;
	}

	public QuestManager GetQuestManager()
	{
		return GetGameManager().questManager;
	}

	public ResearchManager GetResearchManager()
	{
		return GetGameManager().researchManager;
	}

	public TournamentManager GetTournamentManager()
	{
		return GetGameManager().tournamentManager;
	}

	public ConversationManager GetConversationManager()
	{
		return GetGameManager().conversationManager;
	}

	public AchievementManager GetAchievementManager()
	{
		return GetGameManager().achievementManager;
	}

	public SoundManager GetSoundManager()
	{
		return GetGameManager().soundManager;
	}

	public TutorialTextManager GetTutorialTextManager()
	{
		return GetGameManager().tutorialTextManager;
	}

	public IAPManager GetIAPManager()
	{
		return GetGameManager().iapManager;
	}

	/// <summary>
	/// Under 1000 whole digits ("25"); above, at most two decimals and a suffix ("1.5K").
	/// </summary>
	public string ConvertNumberToNiceNumber(double number)
	{
		string[] suffixes = { "", "K", "M", "B", "T" };
		int suffix = 0;

		while (Math.Abs(number) >= 1000 && suffix < suffixes.Length - 1)
		{
			number /= 1000;
			suffix++;
		}

		if (suffix == 0)
		{
			return Math.Floor(number).ToString("0");
		}

		return (Math.Floor(number * 100) / 100).ToString("0.##") + suffixes[suffix];
	}

	/// <summary>
	/// "1h 02m 03s"; dropSeconds gives "1h 02m".
	/// </summary>
	public string ConvertIntToTime(int seconds, bool dropSeconds)
	{
		TimeSpan time = TimeSpan.FromSeconds(Math.Max(seconds, 0));
		string text = (int)time.TotalHours + "h " + time.Minutes.ToString("00") + "m";

		if (dropSeconds)
		{
			return text;
		}

		return text + " " + time.Seconds.ToString("00") + "s";
	}

	public void ShowTutorial(string tutorialName)
	{
		GetTutorialTextManager().ShowTutorial((TutorialTextID)Enum.Parse(typeof(TutorialTextID), tutorialName));
	}

	public bool InRevolution()
	{
		return GetSaveManager().GetSaveData("InRevolution") == 1;
	}

	public bool InSeasonalMode()
	{
		return GetBuildingManager().InSeasonal();
	}

	public BuildingEntity GetActiveBuilding()
	{
		return GetBuildingManager().GetActiveBuilding();
	}

	public Sprite GetResourceIcon(ResourceID resourceID)
	{
		return GetCurrencyManager().FindResourceIcon(resourceID);
	}

	public double GetBonus(BonusID bonusID)
	{
		return GetResearchManager().GetBonusAmount(bonusID);
	}

	/// <summary>
	/// Adds to the collected score, the high score and, while a tournament runs, the player's
	/// tournament score (slot 4).
	/// </summary>
	public void IncreaseScore(double amount)
	{
		GetCurrencyManager().GetScore().AddCurrencyAmount(amount);
		GetCurrencyManager().GetHighScore().AddCurrencyAmount(amount);

		if (GetTournamentManager().TournamentActive() && !GetTournamentManager().IsTournamentOver())
		{
			GetCurrencyManager().GetTournamentScore(4).AddCurrencyAmount(amount);
		}
	}
}
