/*
 * Tracks one active panel and switches panels through SetActivePanel. That method hides every
 * panel in allUI and remembers one previous returnable panel for PressReturnButton. It also shows
 * or hides the core navigation and currency bars from flags on the new panel. Most Show methods
 * hand data to their panel and may start a named tutorial before switching. After
 * InitializeManager, a coroutine checks every frame for pending pop-ups and shows one when
 * interruption is allowed. The Escape key goes to the active panel's back-button rules.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs this component's Unity callbacks, including the Escape check in Update, after scripts at
/// the default order of 0.
/// </summary>
[DefaultExecutionOrder(250)]
public class UIManager : Manager {

	[Header("Panels")]
	public UIClass[] allUI;
	public UIClass activeUI;
	/// <summary>
	/// Holds at most one previous panel. It is set only when leaving a returnable panel, cleared
	/// when leaving a non-returnable one, and used once by PressReturnButton.
	/// </summary>
	public UIClass lastUI;

	[Header("Municipe Panel")]
	public BuildingUI buildingUI;

	[Header("Resource Panel")]
	public CoreUI coreUI;						//Constant on screen UI with navigation
	public CombatUI combatUI;                   //Used for combat pages

	[Header("Buttons")]
	public ConfirmUI confirmUI;                 //Confirm message
	public ChoiceUI choiceUI;                   //Choice events
	public FastTravelUI fastTravelUI;           //Choose anywhere to instantly travel
	public RevolutionUI revolutionUI;           //Choose what zone to revolutionize
	public ItemUI itemUI;                       //Choose from active items
	public QuestUI questUI;						//Choose from active quests
	public EntourageUI entourageUI;             //Have entourage character join
	public EntourageCharacterUI entourageCharacterUI;//Check out characters available and their details
	public CutsceneUI cutsceneUI;               //Show cutscene

	[Header("Extra UI")]
	public GambleUI gambleUI;					//Gambling minigame
	public OrcLootUI orcLootUI;					//Killing Orc Mini-minigame
	public OptionsUI optionsUI;                 //Main options bar
	public ShopUI shopUI;                       //Main shop bar
	public DailyRewardUI dailyRewardUI;         //Daily gifts
	public BuildingInfoUI buildingInfoUI;		//Municipe info
	public ChestUI chestUI;						//Chest menu
	public CurrencyUI currencyUI;               //Gold counters
	public AdvertUI advertUI;                   //Local video ad handling
	public DragonUI dragonUI;                   //Dragon message display
	public UIClass announcementUI;              //Announcement display
	public PrestigeUI prestigeUI;               //Report all resources collected
	public OfflineGoldUI offlineUI;             //Report of offline gold
	public UnrestUI unrestUI;                   //Status of the local unrest
	public RaidUI raidUI;						//Mini raid fight
	public AchievementUI achievementUI;			//Daily achievement
	public ReviewUI reviewUI;					//Review the game asking for a review
	public TournamentUI tournamentUI;			//Daily Tournament activity
	public UIClass seasonalUI;

	[Header("Tutorial UI")]
	public TutorialUI tutorialUI;
	/// <summary>
	/// While true, AllowInterruption returns false, so the pop-up poll and SetMovingToGameEntity
	/// leave the current panel alone.
	/// </summary>
	public bool isTutorialActive;

	public CoinDisplayController coinDisplayController;
	public AnimatorOverrideController panelController;
	public AnimatorOverrideController panelAnimation;
	public FadeController fadeController;				//Used for starting the game

	/// <summary>
	/// Indexed by the integer value of Rarity, so it needs one sprite per rarity in enum order.
	/// </summary>
	public Sprite[] itemPanels;                         //Panels change on rarity
	public Sprite[] specialTypeIcons;					//Icons visible during fast travel

	public ButtonManager buttonManager;

	private bool showRevolution;                        //Shows Revolution panel when initialized
	private bool announcementShown;                     //Shows annoucnement panel
	/// <summary>
	/// True means no offline gold report is pending. The poll sets it after showing the report, and
	/// ShowUIIEnumerator sets it up front when the offline amount is 0.
	/// </summary>
	private bool offlineGoldShown;                      //Shows offline gold panel

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			BackButton();
		}
	}

	/// <summary>
	/// With no active panel the key does nothing; otherwise quitting the application is checked
	/// before closing the panel.
	/// </summary>
	private void BackButton()
	{
		if (activeUI != null)
		{
			if (activeUI.DoesBackButtonCloseGame())
			{
				Application.Quit();
			}
			else if (activeUI.DoesBackButtonClosePanel())
			{
				activeUI.PressBackButtonClosePanel();
			}
		}
	}

	#region tutorial UI

	/// <summary>
	/// Turning the tutorial off hides its panel and starts a conversation; turning it on only shows
	/// the panel.
	/// </summary>
	public void ToggleTutorial(bool state)
	{
		isTutorialActive = state;
		if (!isTutorialActive)
		{
			tutorialUI.HideMainPanel();
			GetConversationManager().StartConversation();
		}
		else
		{
			tutorialUI.ShowMainPanel();
		}
	}

	#endregion

	public bool AllowInterruption()
	{
		// The tutorial check overrides the panel's own allowInterruption flag.
		bool allow = activeUI.allowInterruption;

		//If tutorial is active, we want to not allow interruptions
		if (isTutorialActive)
			return false;

		return allow;
	}

	public ButtonManager GetButtonManager()
	{
		return buttonManager;
	}

	public Sprite GetItemPanel(Rarity newRarity)
	{
		// Example: a rarity whose enum value is 2 uses itemPanels[2]; a value outside the array
		// throws.
		return itemPanels[(int)newRarity];
	}

	public void PlayerEmpowerObject()
	{
		fadeController.PlayEmpowerFade();
	}

	//Special fade to seasonal mode
	public void PlaySeasonalSpiral(EntityID newEntityID)
	{
		fadeController.PlaySeasonalFade();
		StartCoroutine(MoveIEnumerator(newEntityID));
	}

	//Special fade for travelling to time zone
	public void PlayTimeSpiral(EntityID newEntityID)
	{
		fadeController.PlayTimeTravelFade();
		StartCoroutine(MoveIEnumerator(newEntityID));
	}

	/// <summary>
	/// Waits one second of scaled game time, so the move happens one second into the fade started
	/// by the caller. It then moves to the target building and refreshes the entourage and the core
	/// bar's unlockable buttons.
	/// </summary>
	private IEnumerator MoveIEnumerator(EntityID newEntityID)
	{
		yield return new WaitForSeconds(1f);
		GetBuildingManager().MoveToBuilding(newEntityID, true, true);
		GetEntourageManager().UpdateAllEntourage();
		GetUIManager().coreUI.CheckUnlockableButtons();
	}

	public void PressRevolutionPanel()
	{
		if (InRevolution())
		{
			ShowRevolutionUI();
		}
		else
		{
			ShowUnrestUI();
		}
	}

	public void SetRevolution()
	{
		// Only raises the flag. The poll later shows the EnterRevolution confirm message once
		// interruption is allowed, then clears it.
		showRevolution = true;
	}

	public override void SetOfflineTime(double amount)
	{
		// A new offline period makes the announcement eligible again in the poll.
		announcementShown = false;
	}

	private IEnumerator ShowUIIEnumerator()
	{
		//Make sure all other base game stuff is done before the UI starts polling
		yield return new WaitForEndOfFrame();

		// A zero offline amount marks the report as already shown, so the poll goes straight to
		// the announcement step.
		if (GetCurrencyManager().GetOfflineGoldAmount() == 0)
		{
			offlineGoldShown = true;
		}

		StartCoroutine(ShowUIIEnumeratorCont());
	}

	public void SetOfflineGoldShown()
	{
		// Clearing the flag queues the offline gold report again for the next poll that allows
		// interruption.
		offlineGoldShown = false;
	}

	/// <summary>
	/// At the end of each frame, handles at most one pending pop-up, in priority order: offline
	/// gold, then announcement, then the revolution prompt. A flag changes only when its pop-up is
	/// actually shown, so a blocked pop-up is retried next frame and lower ones wait behind it.
	/// </summary>
	private IEnumerator ShowUIIEnumeratorCont()
	{
		yield return new WaitForEndOfFrame();

		if (!offlineGoldShown)
		{
			if (AllowInterruption())
			{
				ShowOfflineGoldUI();
				offlineGoldShown = true;
			}
		}
		else if (!announcementShown)
		{
			if (AllowInterruption())
			{
				ShowAnnouncementUI();
				announcementShown = true;
			}
		}
		else if (showRevolution)
		{
			if (AllowInterruption())
			{
				ShowConfirmMessage(null, ConfirmUIID.EnterRevolution);
				showRevolution = false;
			}
		}

		// Starts a fresh copy of this coroutine, which keeps the poll running every frame while
		// this component runs coroutines.
		StartCoroutine(ShowUIIEnumeratorCont());
	}

	public void ShowCoinDisplay(string newText)
	{
		coinDisplayController.AddNewText(newText);
	}

	public void UpdateCurrency()
	{
		// Refreshes the counters and the five panels that show currency, whether or not they are
		// visible.
		currencyUI.UpdatePanel();
		questUI.UpdateCurrencies();
		entourageUI.UpdateCurrencies();
		buildingUI.UpdateCurrency();
		combatUI.UpdateCurrencies();
		tournamentUI.UpdateCurrency();
	}

	#region ShowPanel

	/// <summary>
	/// Unlike HidePanels, this also hides both bars; activeUI keeps its value.
	/// </summary>
	public void HideEverything()
	{
		coreUI.HideMainPanel();
		currencyUI.HideMainPanel();

		for (int i = 0; i < allUI.Length; i++)
		{
			allUI[i].HideMainPanel();
		}
	}

	public void HidePanels()
	{
		for (int i = 0; i < allUI.Length; i++)
		{
			allUI[i].HideMainPanel();
		}
	}

	public void SetActivePanel(UIClass newUI)
	{
		// Passing the panel that is already active skips hiding and the lastUI update, and only
		// re-shows and refreshes it. Example: going from a returnable quest panel to the shop sets
		// lastUI to the quest panel, so PressReturnButton returns there.
		if (activeUI != newUI)
		{
			HidePanels();

			if (activeUI != null)
			{
				if (activeUI.returnable)
				{
					lastUI = activeUI;
				}
				else
				{
					lastUI = null;
				}
			}

			activeUI = newUI;
		}
		
		// After a switch to null, the allUI panels are hidden while the core and currency bars
		// keep their previous state.
		if (activeUI != null)
		{
			activeUI.ShowMainPanel();

			if (activeUI.showCurrency)
			{
				currencyUI.ShowMainPanel();
			}
			else
			{
				currencyUI.HideMainPanel();
			}

			// The revolution indicator follows the panel's showRev flag even when the currency bar
			// itself is hidden.
			currencyUI.ShowRevolutionPanel(activeUI.showRev);

			if (activeUI.showCore)
			{
				coreUI.ShowMainPanel();
				coreUI.CheckUnlockableButtons();
			}
			else
			{
				coreUI.HideMainPanel();
			}

			UpdatePanels();
		}
	}


	public void ShowReviewUI()
	{
		SetActivePanel(reviewUI);
	}

	public void ShowAchievementUI()
	{
		SetActivePanel(achievementUI);
	}

	public void ShowRaidUI()
	{
		SetActivePanel(raidUI);
	}

	public void ShowOfflineGoldUI()
	{
		SetActivePanel(offlineUI);
	}

	public void ShowTournamentUI()
	{
		SetActivePanel(tournamentUI);
	}

	public void ShowAdvert(AdReward newAdReward)
	{
		// Data goes to the panel before SetActivePanel, whose UpdatePanels call then refreshes the
		// panel with it. The chest, confirm, gamble and entourage character methods keep the same
		// order.
		advertUI.ShowAdvertReward(newAdReward);
		SetActivePanel(advertUI);
	}

	public void ShowChestUI(RewardChest newRewardChest)
	{
		chestUI.SetActiveRewardChest(newRewardChest);
		SetActivePanel(chestUI);
	}

	public void ShowUnrestUI()
	{
		ShowTutorial("Unrest");
		SetActivePanel(unrestUI);
	}

	public void ShowPrestigeUI()
	{
		SetActivePanel(prestigeUI);
	}

	public void ShowAnnouncementUI()
	{
	}

	public void ShowDragonUI()
	{
		SetActivePanel(dragonUI);
	}
	
	public void ShowBuildingInfoUI()
	{
		SetActivePanel(buildingInfoUI);
	}

	public void ShowBuildingUI()
	{
		SetActivePanel(buildingUI);
	}

	public void ShowSeasonalUI()
	{
		SetActivePanel(seasonalUI);
	}

	public void ShowConfirmMessage(GameEntity gameEntityToShow, ConfirmUIID confirmID)
	{
		confirmUI.SetActiveEntity(gameEntityToShow, confirmID);
		SetActivePanel(confirmUI);

		// The Upgrade tutorial starts only for an UpgradeEntity confirmation whose entity can be
		// afforded. A null entity, as the revolution prompt passes, skips it.
		if (gameEntityToShow !=null && gameEntityToShow.CanAfford())
		{
			if (confirmID == ConfirmUIID.UpgradeEntity)
				ShowTutorial("Upgrade");
		}
	}

	public void ShowCutsceneUI()
	{
		// Bypasses SetActivePanel: lastUI stays unchanged, both bars stay hidden and UpdatePanels
		// is not called.
		HideEverything();
		activeUI = cutsceneUI;
		activeUI.ShowMainPanel();
	}

	public void ShowDailyRewardUI()
	{
		ShowTutorial("Daily");
		SetActivePanel(dailyRewardUI);
	}

	public void ShowShopUI()
	{
		// The starting shop page depends on seasonal mode here; the overload below lets the caller
		// choose it.
		if (InSeasonalMode())
		{
			shopUI.SetPanel(5);
		}
		else
		{
			shopUI.SetPanel(4);
		}

		ShowTutorial("Shop");
		SetActivePanel(shopUI);
	}

	public void ShowShopUI(int panelNumber)
	{
		shopUI.SetPanel(panelNumber);
		ShowTutorial("Shop");
		SetActivePanel(shopUI);
	}

	public void ShowOptionsUI()
	{
		SetActivePanel(optionsUI);
	}

	public void ShowEntourageUI()
	{
		ShowTutorial("Entourage");
		SetActivePanel(entourageUI);
	}

	public void ShowEntourageCharacterUI()
	{
		SetActivePanel(entourageCharacterUI);
	}

	public void ShowChoiceUI()
	{
		SetActivePanel(choiceUI);
	}

	public void ShowOrcLootUI()
	{
		SetActivePanel(orcLootUI);
	}

	public void ShowRevolutionUI()
	{
		ShowTutorial("Revolution");
		SetActivePanel(revolutionUI);
	}

	public void ShowItemUI()
	{
		ShowTutorial("Items");
		SetActivePanel(itemUI);
	}

	public void ShowQuestUI()
	{
		ShowTutorial("Quest");
		SetActivePanel(questUI);
	}

	public void ShowFastTravelUI()
	{
		ShowTutorial("FastTravel");
		SetActivePanel(fastTravelUI);
	}

	public void ShowGamblePanel()
	{
		gambleUI.RebuildPanel(GetActiveBuilding().GetGamblingBaseAmount());
		SetActivePanel(gambleUI);
	}

	public void ShowEntourageCharacterUI(Entourage newEntourage)
	{
		entourageCharacterUI.SetActiveEntourage(newEntourage);
		SetActivePanel(entourageCharacterUI);
	}

	//This is run every frame if the UI panel is active. 
	//Any UI panel that needs to run an Update function should use this
	public void UpdatePanels()
	{
		if (activeUI != null)
		{
			activeUI.UpdatePanel();
		}
	}

	#endregion

	#region Movement to Entities

	public void FinalInitialize()
	{
		// Hides every panel and both bars but leaves activeUI set. A later SetActivePanel with
		// that same panel therefore re-shows it without treating it as a switch.
		HideEverything();
	}

	public override void InitializeManager()
	{
		// Hides the tutorial panel, picks the starting panel through MoveToGameEntity, initializes
		// every allUI panel, then starts the pop-up poll.
		tutorialUI.HideMainPanel();
		MoveToGameEntity();
		for (int i = 0; i < allUI.Length; i++)
		{
			allUI[i].Initialize();
		}

		StartCoroutine(ShowUIIEnumerator());
	}

	public void PressReturnButton()
	{
		// Goes back one step at most. lastUI is cleared after use, so pressing again falls back to
		// MoveToGameEntity.
		if (lastUI != null)
		{
			SetActivePanel(lastUI);
			lastUI = null;
		}
		else
		{
			MoveToGameEntity();
		}
	}

	//Sets the current UI to Municipe for the moving transition
	public void SetMovingToGameEntity()
	{
		// The building panel is forced only when interruption is allowed, but its sub-panels are
		// hidden either way.
		if (AllowInterruption())
			SetActivePanel(buildingUI);

		buildingUI.HideAllPanels();
	}

	public void MoveToGameEntity()
	{
		// Combat is shown only when there is an active encounter, IsActiveBuildingCombatEncounter
		// is true and no revolution is under way. Every other case lands on the building panel.
		// For example, an active encounter seen from another building shows the building panel.
		if (GetBuildingManager().GetActiveCombatEncounter() != null)
		{
			if (GetBuildingManager().IsActiveBuildingCombatEncounter())
			{
				if (InRevolution())
				{
					//Can not fight, going home because of revolution
					SetActivePanel(buildingUI);
				}
				else
				{
					ShowTutorial("Combat");
					SetActivePanel(combatUI);
				}
			}
			else
			{
				SetActivePanel(buildingUI);
			}
		}
		else
		{
			SetActivePanel(buildingUI);
		}
	}

	#endregion
}
