using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Root of the Main scene: starts the managers in order, ticks them each second, and runs the
/// revolution cycle and the flee.
/// </summary>
[DefaultExecutionOrder(-100)]
public class GameManager : Manager
{
	public SaveManager saveManager;
	public CurrencyManager currencyManager;
	public BuildingManager buildingManager;
	public EntourageManager entourageManager;
	public QuestManager questManager;
	public ResearchManager researchManager;
	public PerkManager perkManager;
	public TournamentManager tournamentManager;
	public ConversationManager conversationManager;
	public AchievementManager achievementManager;
	public SoundManager soundManager;
	public TutorialTextManager tutorialTextManager;
	public UIManager uiManager;
	public IAPManager iapManager;

	public string versionNumber;
	public GameEntity[] revolutionEntities;

	/// <summary>
	/// Save, currency and building managers first, the UI last.
	/// </summary>
	private Manager[] GetManagers()
	{
		return new Manager[] { saveManager, currencyManager, buildingManager, entourageManager, researchManager, perkManager, questManager, tournamentManager, conversationManager, achievementManager, soundManager, tutorialTextManager, uiManager };
	}

	private void Start()
	{
		double offlineTime = 0;

		if (saveManager.GetLastSaveTime() > 0)
		{
			offlineTime = Math.Max(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - saveManager.GetLastSaveTime(), 0);
		}

		Manager[] managers = GetManagers();

		for (int i = 0; i < managers.Length; i++)
		{
			managers[i].InitializeManager();
		}

		if (InRevolution())
		{
			entourageManager.EnterRevolution();
		}
		else if (currencyManager.GetUnrest().GetCurrencyAmount() >= GetMaxUnrest())
		{
			uiManager.SetRevolution();
		}

		for (int i = 0; i < managers.Length; i++)
		{
			managers[i].SetOfflineTime(offlineTime);
		}

		tournamentManager.AdjustTournamentForOfflineTime(offlineTime);

		for (int i = 0; i < managers.Length; i++)
		{
			managers[i].CheckForAchievements();
		}

		uiManager.UpdateCurrency();
		saveManager.ManualSave();
		StartCoroutine(SecondIEnumerator());
	}

	private IEnumerator SecondIEnumerator()
	{
		while (true)
		{
			yield return new WaitForSeconds(1f);
			ActionPerSecond();
		}
	}

	public override void ActionPerSecond()
	{
		Manager[] managers = GetManagers();

		for (int i = 0; i < managers.Length; i++)
		{
			managers[i].ActionPerSecond();
		}

		IncreaseUnrest();

		uiManager.UpdateCurrency();
		saveManager.ManualSave();
	}

	/// <summary>
	/// Seconds left until local midnight.
	/// </summary>
	public double GetTimeTillNextDay()
	{
		return (DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds;
	}

	public void ToggleSwipes()
	{
		saveManager.SaveData("SwipesOff", AreSwipesSwitchedOn() ? 1 : 0);
	}

	public bool AreSwipesSwitchedOn()
	{
		return saveManager.GetSaveData("SwipesOff") == 0;
	}

	public double GetMaxUnrest()
	{
		return 100 + currencyManager.GetQuestMaxUnrestAmount() + GetBonus(BonusID.BonusMaxUnrest);
	}

	/// <summary>
	/// Unrest rises by one a second outside a revolution; reaching the maximum asks for one.
	/// </summary>
	private void IncreaseUnrest()
	{
		Currency unrest = currencyManager.GetUnrest();

		if (!InRevolution() && unrest.GetCurrencyAmount() < GetMaxUnrest())
		{
			unrest.AddCurrencyAmount(1);

			if (unrest.GetCurrencyAmount() >= GetMaxUnrest())
			{
				uiManager.SetRevolution();
			}
		}
	}

	public void EnterRevolution()
	{
		saveManager.SaveData("InRevolution", 1);
		entourageManager.EnterRevolution();
		uiManager.ShowRevolutionUI();
	}

	/// <summary>
	/// Cuts unrest by the percent; a revolution under way ends with it.
	/// </summary>
	public void ReduceUnrest(double percent)
	{
		Currency unrest = currencyManager.GetUnrest();
		unrest.AddCurrencyAmount(-unrest.GetCurrencyAmount() * percent / 100);

		if (InRevolution())
		{
			saveManager.SaveData("InRevolution", 0);
			entourageManager.LeaveRevolution();
			uiManager.MoveToGameEntity();
		}
	}

	/// <summary>
	/// Banks the prestige points and starts the kingdom again from the first building.
	/// </summary>
	public void Flee()
	{
		currencyManager.GetPrestige().AddCurrencyAmount(currencyManager.GetDominiationConversion());
		currencyManager.GetPrestigeNumber().AddCurrencyAmount(1);
		currencyManager.GetDoublePrestige().SetCurrencyAmount(0);
		currencyManager.GetUnrest().SetCurrencyAmount(0);
		saveManager.SaveData("InRevolution", 0);
		entourageManager.LeaveRevolution();

		Manager[] managers = GetManagers();

		for (int i = 0; i < managers.Length; i++)
		{
			managers[i].ResetManager();
		}

		buildingManager.MoveToBuilding(buildingManager.buildings[0].GetEntityID(), true, true);
	}
}
