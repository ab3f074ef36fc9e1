using System.Collections.Generic;
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the start program: saved data in memory, the two scenes as the start program builds
/// them, and the player's commands.
/// </summary>
public class Play
{
	public readonly List<string> log = new List<string>();

	public Play(bool afresh = true)
	{
		if (afresh)
		{
			P31Prefs.removeAll();
			GoogleIAB.ResetStore();
			GoogleIAB.answerPaid = false;
		}
		Host.Reset();
		Host.Log = log.Add;
		UnityEngine.Random.InitState(7);
		Scenes.Register();
		Scenes.Start();
	}

	public void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			Scenes.Command(command);
		}
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// The active object of that name; "Panel/Child" looks for the child inside that panel.
	/// </summary>
	public GameObject Find(string name)
	{
		string[] path = name.Split('/');
		GameObject go = Host.Find(path[0]);

		if (go != null && path.Length > 1)
		{
			go = Host.AllObjects().FirstOrDefault(child => child.activeInHierarchy && child.name == path[1] && child.transform.parent == go.transform);
		}
		return go;
	}

	public string Text(string name)
	{
		GameObject go = Find(name);
		return go == null ? null : go.GetComponent<Text>().text;
	}

	public bool Shown(string name)
	{
		return Find(name) != null;
	}

	public string Screen
	{
		get { return Game.uiManager.activeUI.name; }
	}

	public GameManager Game
	{
		get { return Object.FindObjectOfType<GameManager>(); }
	}

	public CurrencyManager Currencies
	{
		get { return Game.currencyManager; }
	}

	public double Gold
	{
		get { return Currencies.GetGold().GetCurrencyAmount(); }
		set { Currencies.GetGold().SetCurrencyAmount(value); }
	}

	public T Building<T>(EntityID entityID) where T : BuildingEntity
	{
		return (T)Game.buildingManager.FindBuildingById(entityID);
	}

	public BuildingEntity Building(EntityID entityID)
	{
		return Building<BuildingEntity>(entityID);
	}

	/// <summary>
	/// Buys the active building's next level with gold given for it, through the upgrade confirm.
	/// </summary>
	public void Upgrade()
	{
		Gold += Game.buildingManager.GetActiveBuilding().GetCostAmount();
		Do("click UpgradeButton", "click YesButton");

		if (Shown("TutorialOK"))
		{
			Do("click TutorialOK");
		}
	}

	/// <summary>
	/// Fast travel to a building, as its panel in the list does.
	/// </summary>
	public void TravelTo(EntityID entityID)
	{
		Game.uiManager.fastTravelUI.TravelToBuilding(Building(entityID), true);
		Do("wait 0.5");
	}
}
