// Stand-in for the Main scene file: creates the game's objects from the real classes, sets the fields a
// scene file would set and wires each button to what the game calls. Blank placeholder sprites, no art.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the whole game object tree in code. Managers go under a GameManager object, entities
/// under their managers, screens under a canvas, and panel templates under a hidden Templates
/// object. Build is the one entry point, and its steps run in dependency order.
/// </summary>
public class MainScene
{
	GameManager gameManager;
	UIManager uiManager;
	CurrencyManager currencyManager;
	BuildingManager buildingManager;
	EntourageManager entourageManager;
	ResearchManager researchManager;
	IAPManager iapManager;
	/// <summary>
	/// Parent of the template panels. It is switched off, so templates never show, while the clones
	/// UIScrollHolder makes are moved under their own holders.
	/// </summary>
	Transform templates;
	Transform canvas;
	/// <summary>
	/// One sprite shared by every button image and by ButtonManager as its only unpressed sprite.
	/// </summary>
	Sprite buttonSprite = new Sprite("Button");
	/// <summary>
	/// Collects, in creation order, the screens made by Screen for UIManager.allUI. The core,
	/// currency and tutorial screens are made with Add directly and are not in it.
	/// </summary>
	List<UIClass> allUI = new List<UIClass>();
	/// <summary>
	/// Every ResearchHolder whose bonuses ResearchManager must know. The build steps gather them,
	/// and Build hands them over at the end.
	/// </summary>
	List<ResearchHolder> researchHolders = new List<ResearchHolder>();
	/// <summary>
	/// Lock tied to the farm, made in BuildBuildings. The shop button and the not-enough-currency
	/// panel share it, so both depend on the same requirement.
	/// </summary>
	ExtraLockRequirements shopLock;
	/// <summary>
	/// Item chest made in BuildItems and reused by the shop's chest page and by the item screen's
	/// chest button.
	/// </summary>
	RewardChest chest;

	public void Build()
	{
		// Templates is made and switched off first, before any template panel is parented to it.
		templates = Obj("Templates", null).transform;
		templates.gameObject.SetActive(false);

		// GameManager must exist before any Manager call, because Manager parents each new object
		// to gameManager.transform.
		gameManager = Obj("GameManager", null).AddComponent<GameManager>();
		gameManager.versionNumber = "1.0";
		gameManager.saveManager = Manager<SaveManager>("SaveManager");
		currencyManager = gameManager.currencyManager = Manager<CurrencyManager>("CurrencyManager");
		buildingManager = gameManager.buildingManager = Manager<BuildingManager>("BuildingManager");
		entourageManager = gameManager.entourageManager = Manager<EntourageManager>("EntourageManager");
		gameManager.questManager = Manager<QuestManager>("QuestManager");
		researchManager = gameManager.researchManager = Manager<ResearchManager>("ResearchManager");
		gameManager.perkManager = Manager<PerkManager>("PerkManager");
		gameManager.tournamentManager = Manager<TournamentManager>("TournamentManager");
		gameManager.conversationManager = Manager<ConversationManager>("ConversationManager");
		gameManager.achievementManager = Manager<AchievementManager>("AchievementManager");
		gameManager.achievementManager.raidLeaderboardID = "leaderboard_raids";
		gameManager.soundManager = Manager<SoundManager>("SoundManager");
		// The button sound is an AudioSource added to the sound manager's own object.
		gameManager.soundManager.buttonSound = gameManager.soundManager.gameObject.AddComponent<AudioSource>();
		gameManager.tutorialTextManager = Manager<TutorialTextManager>("TutorialTextManager");
		uiManager = gameManager.uiManager = Manager<UIManager>("UIManager");
		// IAPManager is parented to the GameManager object just as Manager would do, through Add
		// with the same parent.
		iapManager = gameManager.iapManager = Add<IAPManager>("IAPManager", gameManager.transform);
		gameManager.questManager.goldIcon = new Sprite("GoldIcon");
		gameManager.questManager.raidIcon = new Sprite("RaidIcon");

		// The order matters. Items set chest. The entourage must exist before buildings link to
		// its members and before the shop looks up skins. Buildings set shopLock and
		// revolutionEntities. The UI then reads all of these.
		BuildCurrencies();
		BuildItems();
		BuildEntourage();
		BuildBuildings();
		BuildShop();
		BuildTournaments();
		BuildTutorials();
		BuildUI();

		// One bonus slot per BonusID value, indexed by the enum. researchHolders becomes an array
		// only here, after every build step has added its holders.
		researchManager.bonusValues = new double[System.Enum.GetValues(typeof(BonusID)).Length];
		researchManager.researchHolders = researchHolders.ToArray();
	}

	#region helpers

	/// <summary>
	/// Creates a named GameObject and parents it only when a parent is given. A null parent leaves
	/// it at the scene root, as for Templates, GameManager and Canvas.
	/// </summary>
	static GameObject Obj(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent);
		}
		return go;
	}

	static T Add<T>(string name, Transform parent) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Unlike Add, this always parents to the GameManager object, so gameManager must be set first.
	/// </summary>
	T Manager<T>(string name) where T : Component
	{
		return Add<T>(name, gameManager.transform);
	}

	/// <summary>
	/// The text defaults to empty, so labels that screens fill later start blank.
	/// </summary>
	static Text Label(string name, Transform parent, string text = "")
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	static Image Picture(string name, Transform parent)
	{
		return Add<Image>(name, parent);
	}

	/// <summary>
	/// Makes a tappable object with the GameButton script and a child label showing the name, then
	/// wires onClick to the given action and returns the Button.
	/// </summary>
	Button Btn(string name, Transform parent, UnityAction onClick)
	{
		GameObject go = Obj(name, parent);
		AddButton<GameButton>(go);
		Label(name, go.transform, name);
		Button button = go.GetComponent<Button>();
		button.onClick.AddListener(onClick);
		return button;
	}

	/// <summary>
	/// A tappable object: an image, a button and the game's button script.
	/// </summary>
	T AddButton<T>(GameObject go) where T : GameButton
	{
		// Adds the Image with the shared sprite, then the Button, then the script of type T, which
		// the caller gets back.
		go.AddComponent<Image>().sprite = buttonSprite;
		go.AddComponent<Button>();
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Every back button calls UIManager.PressReturnButton.
	/// </summary>
	Button BackBtn(Transform parent)
	{
		return Btn("BackButton", parent, uiManager.PressReturnButton);
	}

	/// <summary>
	/// Sets the fields every entity shares. The defaults give no cost type, zero cost, a multiplier
	/// of 1 and a single level. The icon array holds one sprite named after the entity.
	/// </summary>
	static T Entity<T>(string name, EntityID entityID, Transform parent, ResourceID costType = ResourceID.None, double baseCost = 0, double costMultiplier = 1, int maxLevel = 1) where T : GameEntity
	{
		T entity = Add<T>(name, parent);
		entity.entityID = entityID;
		entity.entityName = name;
		entity.entityDesc = "";
		entity.entityIcon = new[] { new Sprite(name) };
		entity.costType = costType;
		entity.baseCost = baseCost;
		entity.costMultiplier = costMultiplier;
		entity.maxLevel = maxLevel;
		return entity;
	}

	/// <summary>
	/// Passes the reward's cost as Entity's baseCost, while the cost multiplier and max level keep
	/// Entity's defaults of 1. grantedEntity stays null for plain resource rewards.
	/// </summary>
	static T Reward<T>(string name, EntityID entityID, Transform parent, ResourceID rewardType, double rewardAmount, GameEntity grantedEntity = null, ResourceID costType = ResourceID.None, double cost = 0) where T : RewardEntity
	{
		T reward = Entity<T>(name, entityID, parent, costType, cost);
		reward.rewardType = rewardType;
		reward.rewardAmount = rewardAmount;
		reward.grantedEntity = grantedEntity;
		return reward;
	}

	/// <summary>
	/// When no research is passed, params makes the research array empty rather than null; Skin
	/// relies on this when it copies the array.
	/// </summary>
	static ResearchHolder Holder(string name, Transform parent, bool clearOnReset, params ResearchEntity[] research)
	{
		ResearchHolder holder = Add<ResearchHolder>(name, parent);
		holder.clearOnReset = clearOnReset;
		holder.research = research;
		return holder;
	}

	/// <summary>
	/// Research always doubles in cost per level (multiplier 2). It defaults to one level, no cost
	/// type and zero cost.
	/// </summary>
	static T Research<T>(string name, EntityID entityID, Transform parent, BonusID bonusID, double bonusPerLevel, int maxLevel = 1, ResourceID costType = ResourceID.None, double baseCost = 0) where T : ResearchEntity
	{
		T research = Entity<T>(name, entityID, parent, costType, baseCost, 2, maxLevel);
		research.bonusID = bonusID;
		research.bonusPerLevel = bonusPerLevel;
		return research;
	}

	/// <summary>
	/// A panel with its texts and icons; a button on the panel itself calls its PressButton.
	/// </summary>
	T Panel<T>(string name, Transform parent, bool button = true, bool texts = true) where T : UIPanel
	{
		GameObject go = Obj(name, parent);
		if (button)
		{
			AddButton<GameButton>(go);
		}
		T panel = go.AddComponent<T>();
		panel.rectTransform = (RectTransform)go.transform;
		// Spacing UIScrollHolder uses to place clones: the panel index times 250 along x.
		panel.distanceBetweenPanels = 250;
		// texts is false for panels that only animate or carry their own labels. In that case the
		// five text and icon fields stay unset.
		if (texts)
		{
			panel.entityName = Label(name + "Name", go.transform);
			panel.entityDesc = Label(name + "Desc", go.transform);
			panel.entityCost = Label(name + "Cost", go.transform);
			panel.entityIcon = Picture(name + "Icon", go.transform);
			panel.costIcon = Picture(name + "CostIcon", go.transform);
		}
		// The listener is added after the panel component exists, since it points at
		// panel.PressButton.
		if (button)
		{
			go.GetComponent<Button>().onClick.AddListener(panel.PressButton);
		}
		return panel;
	}

	/// <summary>
	/// Panels named name1, name2, ...; each one's button passes its index to press.
	/// </summary>
	UIPanel[] NumberedPanels(string name, Transform parent, int count, UnityAction<int> press)
	{
		UIPanel[] panels = new UIPanel[count];

		for (int i = 0; i < count; i++)
		{
			// Copies i on each pass so each lambda keeps its own index; a lambda capturing i
			// itself would see the loop's final value. With count 2, Choice1 passes 0 and Choice2
			// passes 1.
			int number = i;
			// Built without a button of its own, so the one added next calls press instead of the
			// panel's PressButton. Names are 1-based while the index passed is 0-based.
			panels[i] = Panel<UIPanel>(name + (i + 1), parent, false);
			AddButton<GameButton>(panels[i].gameObject);
			panels[i].GetComponent<Button>().onClick.AddListener(() => press(number));
		}
		return panels;
	}

	UIScrollHolder ScrollHolder(string name, Transform parent, UIPanel template)
	{
		UIScrollHolder scrollHolder = Add<UIScrollHolder>(name, parent);
		// The scroll holder's own object is both the parent of the clones and the object carrying
		// the ScrollRect.
		scrollHolder.holder = scrollHolder.transform;
		scrollHolder.scrollRect = scrollHolder.gameObject.AddComponent<ScrollRect>();
		scrollHolder.template = template;
		return scrollHolder;
	}

	/// <summary>
	/// Each screen gets a fresh main panel as its child and goes into allUI. By default it shows
	/// currency only, without the revolution or core bars, and does not allow interruption.
	/// </summary>
	T Screen<T>(string name, bool returnable, bool showCurrency = true, bool showRev = false, bool showCore = false, bool allowInterruption = false) where T : UIClass
	{
		T screen = Add<T>(name, canvas);
		screen.mainPanel = Obj(name + "Panel", screen.transform).transform;
		screen.returnable = returnable;
		screen.showCurrency = showCurrency;
		screen.showRev = showRev;
		screen.showCore = showCore;
		screen.allowInterruption = allowInterruption;
		allUI.Add(screen);
		return screen;
	}

	Currency NewCurrency(string name, ResourceID resourceID, bool openShopIfNotEnough = false, int shopPage = 0)
	{
		// Each currency sits under the currency manager, and its saveString is its name. Every
		// name passed in this class is distinct.
		Currency currency = Add<Currency>(name + "Currency", currencyManager.transform);
		currency.currencyName = name;
		currency.resourceID = resourceID;
		currency.icon = new Sprite(name);
		currency.openShopIfNotEnough = openShopIfNotEnough;
		currency.shopPage = shopPage;
		currency.saveString = name;
		return currency;
	}

	ExtraLockRequirements Lock(string name, Transform parent, GameEntity requiredEntity)
	{
		// The lock only records the entity it depends on; IsUnlocked makes the decision from it.
		ExtraLockRequirements lockRequirement = Add<ExtraLockRequirements>(name, parent);
		lockRequirement.requiredEntity = requiredEntity;
		return lockRequirement;
	}

	#endregion

	void BuildCurrencies()
	{
		// Only gold and gems may open the shop when the player is short, and both open page 0, the
		// gems page of ShopUI.
		currencyManager.gold = NewCurrency("Gold", ResourceID.Gold, true, 0);
		currencyManager.gems = NewCurrency("Gems", ResourceID.Gems, true, 0);
		currencyManager.seasonal = NewCurrency("Pumpkins", ResourceID.Seasonal);
		currencyManager.unrest = NewCurrency("Unrest", ResourceID.Unrest);
		currencyManager.prestige = NewCurrency("Prestige", ResourceID.Prestige);
		currencyManager.doublePrestige = NewCurrency("DoublePrestige", ResourceID.DoublePrestige);
		// From here on the counters use ResourceID.None, so they are kept as currencies but have
		// no resource type.
		currencyManager.prestigeNumber = NewCurrency("PrestigeNumber", ResourceID.None);
		currencyManager.highScore = NewCurrency("HighScore", ResourceID.None);
		currencyManager.score = NewCurrency("Score", ResourceID.None);
		currencyManager.orcRank = NewCurrency("OrcRank", ResourceID.None);
		currencyManager.totalRaidNumber = NewCurrency("TotalRaidNumber", ResourceID.None);
		currencyManager.questCompleteNumber = NewCurrency("QuestCompleteNumber", ResourceID.None);
		currencyManager.tournamentTime = NewCurrency("TournamentTime", ResourceID.None);
		// Five tournament scores, TournamentScore0 to TournamentScore4, matching the five reward
		// packs and the five tournament rows built later.
		currencyManager.tournamentScores = new Currency[5];

		for (int i = 0; i < 5; i++)
		{
			currencyManager.tournamentScores[i] = NewCurrency("TournamentScore" + i, ResourceID.None);
		}
	}

	void BuildItems()
	{
		// Items sit under the research manager in ItemHolder, whose clearOnReset is false.
		Transform items = Obj("Items", researchManager.transform).transform;
		// Sword and shield add 0.1 per level and the crown adds 0.05. Each is capped at level 5.
		ItemEntity sword = Research<ItemEntity>("Sword", EntityID.ItemSword, items, BonusID.BonusDamage, 0.1, 5);
		ItemEntity shield = Research<ItemEntity>("Shield", EntityID.ItemShield, items, BonusID.BonusHealth, 0.1, 5);
		ItemEntity crown = Research<ItemEntity>("Crown", EntityID.ItemCrown, items, BonusID.BonusGold, 0.05, 5);
		// Each item gets a rarity; UIManager.itemPanels supplies four background sprites, from
		// common to legendary.
		sword.rarity = Rarity.Common;
		shield.rarity = Rarity.Rare;
		crown.rarity = Rarity.Legendary;
		researchManager.itemHolder = Holder("ItemHolder", items, false, sword, shield, crown);
		researchHolders.Add(researchManager.itemHolder);
		// The chest costs 5 gems and grants no resource itself; the shop's chest page and the item
		// screen both reach it through the chest field.
		chest = Reward<RewardChest>("Treasure Chest", EntityID.RewardChestItem, items, ResourceID.None, 0, null, ResourceID.Gems, 5);
	}

	#region characters

	/// <summary>
	/// Builds a court member with a sprite holder, a name label, an animator and its own skin
	/// holder, then adds its first skin with the given bonus. Every character starts at the same
	/// position; only entourageOffset differs.
	/// </summary>
	Entourage Character<T>(string name, EntityID entityID, EntityID skinID, BonusID bonusID, double bonus, Vector2 offset, bool unlockAtStart = false) where T : Entourage
	{
		T character = Entity<T>(name, entityID, entourageManager.transform);
		character.transform.position = new Vector3(-10, -3, 0);
		character.longDesc = "The " + name + " of the court.";
		character.bonusID = bonusID;
		character.entourageOffset = offset;
		character.unlockAtStart = unlockAtStart;
		character.holder = Obj(name + "Sprite", character.transform).transform;
		Label(name, character.holder, "(" + name + ")");
		character.animator = character.holder.gameObject.AddComponent<Animator>();
		// The skin holder also serves as the character's researchHolder, so the skins are this
		// character's research. Its clearOnReset is false.
		character.entourageSkins = Holder(name + "Skins", character.transform, false);
		character.researchHolder = character.entourageSkins;
		Skin(character, name, skinID, bonus);
		return character;
	}

	/// <summary>
	/// A skin carries its character's bonus, so an owned skin counts toward it; every character owns
	/// its first skin, so only those of the starting characters give a bonus.
	/// </summary>
	EntourageSkin Skin(Entourage character, string name, EntityID entityID, double bonus, RewardEntity rewardEntity = null, EntityID fromPack = EntityID.None, SpecialType specialType = SpecialType.None)
	{
		// A skin takes its character's bonusID, so it can add only to its owner's bonus.
		EntourageSkin skin = Research<EntourageSkin>(name, entityID, character.entourageSkins.transform, character.bonusID, bonus);
		skin.entourage = character;
		skin.skin = new AnimatorOverrideController(name);
		skin.rewardEntity = rewardEntity;
		skin.fromPack = fromPack;
		skin.specialType = specialType;
		// The skin array is rebuilt by copying and appending. Skins keep creation order, so the
		// first skin, added by Character, stays at index 0.
		List<ResearchEntity> skins = new List<ResearchEntity>(character.entourageSkins.research);
		skins.Add(skin);
		character.entourageSkins.research = skins.ToArray();
		return skin;
	}

	void BuildEntourage()
	{
		// King and steward are the only characters flagged unlockAtStart, and the only ones here
		// whose skins get a nonzero bonus.
		Entourage king = entourageManager.king = Character<Entourage>("King", EntityID.KingEntourage, EntityID.SkinKing, BonusID.BonusGold, 0.25, new Vector2(0, -3), true);
		// The gem skin and its reward point at each other. So the reward is made first with no
		// granted entity, then the skin is made with the reward, and finally the reward is given
		// the skin.
		RewardEntity gemSkinReward = Reward<RewardEntity>("Golden Robe", EntityID.SkinGemReward, king.transform, ResourceID.None, 0, null, ResourceID.Gems, 50);
		gemSkinReward.grantedEntity = Skin(king, "Golden Robe", EntityID.SkinKingGem, 0.25, gemSkinReward);
		// The Halloween skin comes from the Halloween IAP pack and is tagged
		// SpecialType.Halloween, whose icon is entry 1 of specialTypeIcons.
		Skin(king, "Pumpkin King", EntityID.SkinKingHalloween, 0.25, null, EntityID.IAPHalloweenPack, SpecialType.Halloween);
		entourageManager.steward = Character<Entourage>("Steward", EntityID.StewardEntourage, EntityID.SkinSteward, BonusID.BonusMaxUnrest, 10, new Vector2(-2, -3), true);
		Skin(entourageManager.steward, "Royal Steward", EntityID.SkinStewardPack, 10, null, EntityID.IAPSkinPack);
		entourageManager.sneak = Character<Entourage>("Sneak", EntityID.SneakEntourage, EntityID.SkinSneak, BonusID.BonusDamage, 0, new Vector2(2, -3));
		entourageManager.prManager = Character<Entourage>("PR Manager", EntityID.PRManagerEntourage, EntityID.SkinPRManager, BonusID.BonusHealth, 0, new Vector2(-4, -3));
		entourageManager.ministerOfInfo = Character<Entourage>("Minister", EntityID.MinisterEntourage, EntityID.SkinMinister, BonusID.BonusGold, 0, new Vector2(4, -3));
		entourageManager.queen = Character<Entourage>("Queen", EntityID.QueenEntourage, EntityID.SkinQueen, BonusID.BonusGold, 0, new Vector2(1, -3));
		entourageManager.enemy = Character<Entourage>("Rival", EntityID.EnemyEntourage, EntityID.SkinEnemy, BonusID.BonusDamage, 0, new Vector2(-1, -3));
		// allEntourage lists the seven court members, and its order sets the order of the court
		// screen's panels.
		entourageManager.allEntourage = new[] { king, entourageManager.steward, entourageManager.sneak, entourageManager.prManager, entourageManager.ministerOfInfo, entourageManager.queen, entourageManager.enemy };

		// Only these seven skin holders are added to researchHolders; the characters created after
		// this loop are left out.
		for (int i = 0; i < entourageManager.allEntourage.Length; i++)
		{
			researchHolders.Add(entourageManager.allEntourage[i].entourageSkins);
		}

		entourageManager.goldTapper = Character<Entourage>("Gold Tapper", EntityID.GoldTapperEntourage, EntityID.SkinGoldTapper, BonusID.None, 0, new Vector2(-3, -1));
		// The gold tapper character also carries a GoldTapper component on the same object.
		entourageManager.goldTapperAttachment = entourageManager.goldTapper.gameObject.AddComponent<GoldTapper>();

		// Character returns Entourage, so the result is cast back to the subtype that was created.
		TapMaster tapMaster = entourageManager.tapMaster = (TapMaster)Character<TapMaster>("Tap Master", EntityID.TapMasterEntourage, EntityID.SkinTapMaster, BonusID.None, 0, new Vector2(3, -1));
		// The tap master, the enemy of the state and the orc start with their sprites hidden.
		tapMaster.holder.gameObject.SetActive(false);
		tapMaster.tapMasterSmoke = Add<Animator>("TapMasterSmoke", tapMaster.transform);
		tapMaster.doubleGoldHolder = Obj("DoubleGold", tapMaster.transform).transform;
		tapMaster.doubleGoldAnimator = tapMaster.doubleGoldHolder.gameObject.AddComponent<Animator>();

		entourageManager.enemyOfTheState = (EnemyOfTheState)Character<EnemyOfTheState>("Enemy of the State", EntityID.EnemyOfTheStateEntourage, EntityID.SkinEnemyOfTheState, BonusID.None, 0, new Vector2(5, -1));
		entourageManager.enemyOfTheState.holder.gameObject.SetActive(false);
		entourageManager.backgroundAgitators = new[]
		{
			Character<Entourage>("Agitator", EntityID.AgitatorEntourage1, EntityID.SkinAgitator1, BonusID.None, 0, new Vector2(-6, 2)),
			Character<Entourage>("Loud Agitator", EntityID.AgitatorEntourage2, EntityID.SkinAgitator2, BonusID.None, 0, new Vector2(6, 2))
		};

		// The orc is the only entry in entourageManager.enemies and shows as EnemyToShow.Orc.
		Enemy orc = (Enemy)Character<Enemy>("Orc", EntityID.OrcEnemy, EntityID.SkinOrc, BonusID.None, 0, new Vector2(3, -3));
		orc.enemyToShow = EnemyToShow.Orc;
		orc.holder.gameObject.SetActive(false);
		entourageManager.enemies = new[] { orc };
	}

	#endregion

	#region buildings

	/// <summary>
	/// Buildings cost gold, grow 1.5 times per level and default to ten levels. Their x is 30 times
	/// place, so place 3 sits at 90. Each starts with no cutscene lines, and tapping it calls
	/// TapBuilding.
	/// </summary>
	T Building<T>(string name, EntityID entityID, int place, double baseCost, int maxLevel = 10, string desc = "") where T : BuildingEntity
	{
		T building = Entity<T>(name, entityID, buildingManager.transform, ResourceID.Gold, baseCost, 1.5, maxLevel);
		building.entityDesc = desc;
		building.transform.position = new Vector3(30 * place, 0, 0);
		building.cutsceneLines = new string[0];
		AddButton<GameButton>(building.gameObject);
		building.GetComponent<Button>().onClick.AddListener(building.TapBuilding);
		return building;
	}

	GoldGenBuilding GoldBuilding(string name, EntityID entityID, int place, double baseCost, double goldPerSec, string villagerName, EntityID villagerID)
	{
		// The villager's base cost is a fifth of the building's and grows 1.15 times per level, up
		// to level 100. For the cottage that is 2 gold, then 2.3, by Villager's base times
		// multiplier to the level.
		GoldGenBuilding building = Building<GoldGenBuilding>(name, entityID, place, baseCost, 10, "Makes " + goldPerSec + " gold a second per level.");
		building.baseGoldPerSec = goldPerSec;
		// Gold per tap is set equal to gold per second.
		building.baseGoldPerTap = goldPerSec;
		building.initialVillager = Entity<Villager>(villagerName, villagerID, building.transform, ResourceID.Gold, baseCost / 5, 1.15, 100);
		building.initialVillager.building = building;
		return building;
	}

	void BuildBuildings()
	{
		GoldGenBuilding cottage = GoldBuilding("Cottage", EntityID.BuildingCottage, 0, 10, 1, "Peasant", EntityID.VillagerCottage);
		GoldGenBuilding farm = GoldBuilding("Farm", EntityID.BuildingFarm, 1, 50, 5, "Farmer", EntityID.VillagerFarm);
		// The farm plays a two-line steward cutscene and is linked to the PR manager.
		farm.cutsceneEntourage = EntityID.StewardEntourage;
		farm.cutsceneLines = new[] { "The farmers grumble about the harvest, my king.", "Win them over and the grain is ours." };
		farm.linkedEntityToPurchase = entourageManager.prManager;
		GoldGenBuilding tavern = GoldBuilding("Tavern", EntityID.BuildingTavern, 2, 200, 20, "Innkeeper", EntityID.VillagerTavern);
		tavern.linkedEntityToPurchase = entourageManager.enemy;
		// The tavern holds a gamble button that opens the gamble screen.
		Btn("TavernGamble", tavern.transform, uiManager.ShowGamblePanel);
		GoldGenBuilding weavers = GoldBuilding("Weavers", EntityID.BuildingWeavers, 3, 500, 60, "Weaver", EntityID.VillagerWeavers);
		weavers.linkedEntityToPurchase = entourageManager.tapMaster;

		UnitGenBuilding recruiters = Building<UnitGenBuilding>("Recruiters", EntityID.BuildingRecruiters, 4, 1000, 10, "Trains soldiers.");
		// The soldier costs 100 gold, grows 1.2 times per level up to 50 levels and deals 10
		// damage.
		recruiters.linkedCombatEntity = Entity<CombatEntity>("Soldier", EntityID.UnitSoldier, recruiters.transform, ResourceID.Gold, 100, 1.2, 50);
		recruiters.linkedCombatEntity.damage = 10;
		recruiters.linkedEntityToPurchase = entourageManager.sneak;

		NomansBuilding nomans = Building<NomansBuilding>("No Man's Land", EntityID.BuildingNomans, 5, 3000);
		// The orc encounter has 30 health, uses the sneak as backup and links back to its
		// building.
		nomans.linkedCombatEncounter = Entity<CombatEncounter>("Orc Warband", EntityID.CombatNomans, nomans.transform);
		nomans.linkedCombatEncounter.enemyToShow = EnemyToShow.Orc;
		nomans.linkedCombatEncounter.backupEntourage = EntityID.SneakEntourage;
		nomans.linkedCombatEncounter.health = 30;
		nomans.linkedCombatEncounter.building = nomans;

		// Buildings passed cost 0 here are the crossroads, wasteland, arena, time machine and
		// Future City.
		MoveToNextBuilding crossroads = Building<MoveToNextBuilding>("Crossroads", EntityID.BuildingMoveOn, 6, 0);
		BuildingEntity wall = Building<BuildingEntity>("Wall", EntityID.BuildingWall, 7, 2000, 10, "Keeps the wasteland out.");
		wall.linkedEntityToPurchase = entourageManager.ministerOfInfo;

		// The wasteland's three rewards are free and each grants one resource amount;
		// GetRandomWastelandReward picks one of them.
		WastelandRewards wasteland = Building<WastelandRewards>("Wasteland", EntityID.BuildingWastelandReward, 8, 0);
		wasteland.wastelandRewards = new RewardEntity[]
		{
			Reward<RewardEntity>("Orc Gold", EntityID.WastelandGold, wasteland.transform, ResourceID.Gold, 5000),
			Reward<RewardEntity>("Orc Gems", EntityID.WastelandGems, wasteland.transform, ResourceID.Gems, 20),
			Reward<RewardEntity>("Orc Banner", EntityID.WastelandPrestige, wasteland.transform, ResourceID.Prestige, 1)
		};

		PrisonBuilding prison = Building<PrisonBuilding>("Prison", EntityID.BuildingPrison, 9, 3000, 10, "Prisoners work for the crown.");
		// The prison and perk research holders are cleared on reset, unlike items and skins.
		prison.researchHolder = Holder("PrisonResearch", prison.transform, true, Research<ResearchEntity>("Prison Labor", EntityID.PrisonResearch, prison.transform, BonusID.BonusGold, 0.1, 5, ResourceID.Gold, 1000));
		researchHolders.Add(prison.researchHolder);
		// Each prisoner is a lock on the wall.
		prison.prisoners = new[] { Lock("Prisoner", prison.transform, wall) };

		// The pole has one level, and its linked purchase is an unrest reward of 50.
		PoleEntity pole = Building<PoleEntity>("Propaganda Pole", EntityID.BuildingPole, 10, 5000, 1, "Cuts unrest by half.");
		pole.linkedEntityToPurchase = Reward<RewardEntity>("Propaganda", EntityID.RewardPoleUnrest, pole.transform, ResourceID.Unrest, 50);

		// The perk building has two levels and four one-level perks. perkList1 and perBuilding1
		// point at this holder and this building.
		PerkBuilding perkBuilding = Building<PerkBuilding>("Alien Shrine", EntityID.BuildingPerk, 11, 8000, 2, "Aliens offer their help.");
		Transform perks = perkBuilding.transform;
		perkBuilding.researchHolder = Holder("Perks", perks, true,
			Research<ResearchEntity>("Alien Gold", EntityID.Perk1, perks, BonusID.BonusGold, 0.5),
			Research<ResearchEntity>("Alien Steel", EntityID.Perk2, perks, BonusID.BonusDamage, 1),
			Research<ResearchEntity>("Alien Calm", EntityID.Perk3, perks, BonusID.BonusMaxUnrest, 50),
			Research<ResearchEntity>("Alien Pledge", EntityID.Perk4, perks, BonusID.BonusQuestReward, 25));
		researchHolders.Add(perkBuilding.researchHolder);
		gameManager.perkManager.perkList1 = perkBuilding.researchHolder;
		gameManager.perkManager.perBuilding1 = new[] { perkBuilding };

		RewardBuilding palace = Building<RewardBuilding>("Palace", EntityID.BuildingReward, 12, 0, 1, "The queen awaits.");
		// The wedding costs 10000 gold and grants the queen entity instead of a resource.
		palace.linkedEntityToPurchase = Reward<RewardEntity>("Royal Wedding", EntityID.RewardQueen, palace.transform, ResourceID.None, 0, entourageManager.queen, ResourceID.Gold, 10000);

		TournamentBuilding arena = Building<TournamentBuilding>("Arena", EntityID.BuildingTournament, 13, 0);
		TravelBuilding timeMachine = Building<TravelBuilding>("Time Machine", EntityID.BuildingTravel, 14, 0);
		// The time machine and Future City each move to the other; the future sits at place 20, x
		// 600.
		timeMachine.moveLocation = EntityID.BuildingFuture;
		TravelBuilding future = Building<TravelBuilding>("Future City", EntityID.BuildingFuture, 20, 0);
		future.moveLocation = EntityID.BuildingTravel;

		BuildingEntity seasonalShop = Building<BuildingEntity>("Seasonal Shop", EntityID.BuildingSeasonalShop, 30, 1000, 5, "Sells the season's wares.");
		HalloweenBuilding haunted = Building<HalloweenBuilding>("Haunted House", EntityID.BuildingHalloween, 31, 0, 1);
		haunted.baseScareAmount = 2;
		// The kid villager keeps Entity's defaults: no cost and one level.
		haunted.initialVillager = Entity<Villager>("Kid", EntityID.VillagerHalloween, haunted.transform);
		haunted.initialVillager.building = haunted;
		haunted.cutsceneEntourage = EntityID.KingEntourage;
		haunted.cutsceneLines = new[] { "Boo!", "The kid runs off and drops a pumpkin." };

		// The main list runs in place order, 0 to 14. Future City and the seasonal buildings are
		// kept in their own lists.
		buildingManager.buildings = new BuildingEntity[] { cottage, farm, tavern, weavers, recruiters, nomans, crossroads, wall, wasteland, prison, pole, perkBuilding, palace, arena, timeMachine };
		buildingManager.timeWarpBuildings = new BuildingEntity[] { future };
		buildingManager.seasonalBuildings = new BuildingEntity[] { seasonalShop, haunted };
		// The shop lock depends on the farm, so whether the shop button shows follows the farm.
		shopLock = Lock("ShopLock", buildingManager.transform, farm);

		// Index 0 is a suppress paid with 50 gold, and indexes 1 and 2 are ad rewards.
		// BuildDialogs reads 1 and 2 as the revolution screen's ads, so this order must hold.
		gameManager.revolutionEntities = new GameEntity[]
		{
			Reward<RewardEntity>("Suppress", EntityID.RevolutionSurpress, gameManager.transform, ResourceID.Unrest, 100, null, ResourceID.Gold, 50),
			Reward<AdReward>("Bribe the Crowd", EntityID.RevolutionAd1, gameManager.transform, ResourceID.Unrest, 50),
			Reward<AdReward>("Promise Bread", EntityID.RevolutionAd2, gameManager.transform, ResourceID.Unrest, 25)
		};
	}

	#endregion

	/// <summary>
	/// Each IAP item saves under its store ID. Its promotion text follows consumable: consumables
	/// say Best value and one-time packs say Exclusive.
	/// </summary>
	IAPItem InApp(string name, EntityID entityID, string inAppid, bool consumable, params RewardEntity[] rewards)
	{
		IAPItem item = Entity<IAPItem>(name, entityID, iapManager.transform);
		item.title = name;
		item.inAppid = inAppid;
		item.consumable = consumable;
		item.rewards = rewards;
		item.saveString = inAppid;
		item.promotionalText = consumable ? "Best value" : "Exclusive";
		return item;
	}

	void BuildShop()
	{
		Transform shop = iapManager.transform;
		IAPItem gems = InApp("Pile of Gems", EntityID.IAPGems, "gems_small", true, Reward<RewardEntity>("100 Gems", EntityID.RewardGems, shop, ResourceID.Gems, 100));
		// Skin packs grant the skin found by ID in the character's holder, so BuildEntourage must
		// have run first.
		IAPItem skinPack = InApp("Steward Pack", EntityID.IAPSkinPack, "skin_pack", false, Reward<RewardEntity>("Royal Steward", EntityID.RewardSkinPack, shop, ResourceID.None, 0, FindSkin(entourageManager.steward, EntityID.SkinStewardPack)));
		IAPItem halloweenPack = InApp("Halloween Pack", EntityID.IAPHalloweenPack, "halloween_pack", false, Reward<RewardEntity>("Pumpkin King", EntityID.RewardHalloweenPack, shop, ResourceID.None, 0, FindSkin(entourageManager.king, EntityID.SkinKingHalloween)));
		// The gold pack has two rewards: the gold itself and a gold tapper of 3600, the same
		// amount as the gem-priced tapper.
		IAPItem goldPack = InApp("Gold Pack", EntityID.IAPGold, "gold_pack", true, Reward<RewardEntity>("Sack of Gold", EntityID.RewardGold, shop, ResourceID.Gold, 100000), Reward<RewardEntity>("Golden Manager", EntityID.RewardGoldTapper, shop, ResourceID.GoldTapper, 3600));
		goldPack.overrideDescWithGoldAmount = true;

		// Each array feeds one ShopUI page; inApps lists all four IAP items.
		iapManager.gemInApps = new[] { gems };
		iapManager.goldPackages = new[] { goldPack };
		iapManager.packInApps = new[] { skinPack };
		iapManager.specialInApps = new[] { halloweenPack };
		iapManager.inApps = new[] { gems, skinPack, halloweenPack, goldPack };
		iapManager.chestPackages = new RewardEntity[] { chest };
		// The shop's gold tapper costs 20 gems.
		iapManager.goldTappers = new[] { Reward<RewardEntity>("Golden Manager (1h)", EntityID.ShopGoldTapper, shop, ResourceID.GoldTapper, 3600, null, ResourceID.Gems, 20) };
	}

	/// <summary>
	/// A linear search of the skin holder that returns null when no skin has that ID.
	/// </summary>
	static EntourageSkin FindSkin(Entourage character, EntityID entityID)
	{
		foreach (ResearchEntity skin in character.entourageSkins.research)
		{
			if (skin.entityID == entityID)
			{
				return (EntourageSkin)skin;
			}
		}
		return null;
	}

	void BuildTournaments()
	{
		TournamentManager tournamentManager = gameManager.tournamentManager;
		// Bronze starts the rivals at 50 to 200 with 300 time. Silver starts them at 200 to 800
		// with 600 time, and its reward IDs are offset by 5.
		TournamentEntity bronze = Tournament("Bronze Tournament", EntityID.TournamentBronze, TournamentID.Bronze, 300, new double[] { 50, 100, 150, 200 }, 0);
		TournamentEntity silver = Tournament("Silver Tournament", EntityID.TournamentSilver, TournamentID.Silver, 600, new double[] { 200, 400, 600, 800 }, 5);
		// The two tournaments are linked both ways.
		bronze.nextTournament = silver;
		silver.previousTournament = bronze;
		tournamentManager.tournaments = new[] { bronze, silver };
	}

	TournamentEntity Tournament(string name, EntityID entityID, TournamentID tournamentID, double time, double[] initialScores, int firstReward)
	{
		TournamentEntity tournament = Entity<TournamentEntity>(name, entityID, gameManager.tournamentManager.transform);
		tournament.entityDesc = "Score more than four rivals before the time runs out.";
		tournament.tournamentID = tournamentID;
		tournament.tournamentTime = time;
		tournament.initialScores = initialScores;
		tournament.tournamentIcons = new[] { new Sprite("Rival1"), new Sprite("Rival2"), new Sprite("Rival3"), new Sprite("Rival4") };
		// Five reward packs, one per finishing place. The gem prizes are 50, 30, 20, 10 and 5
		// times the tier number, so Silver's first place gets 100.
		tournament.rewardPacks = new RewardPack[5];
		double[] gems = { 50, 30, 20, 10, 5 };

		for (int i = 0; i < 5; i++)
		{
			RewardPack pack = Add<RewardPack>("Place" + (i + 1) + "Pack", tournament.transform);
			// The reward ID is TournamentReward1 plus firstReward plus the place index, so Bronze
			// takes offsets 0 to 4 and Silver 5 to 9. For Silver's first place the name reads 100
			// Gems.
			pack.rewards = new RewardEntity[] { Reward<RewardEntity>(gems[i] * (int)tournamentID + " Gems", EntityID.TournamentReward1 + firstReward + i, pack.transform, ResourceID.Gems, gems[i] * (int)tournamentID) };
			tournament.rewardPacks[i] = pack;
		}
		return tournament;
	}

	void BuildTutorials()
	{
		Tutorial(TutorialTextID.Unrest, "Unrest rises every second. At its peak the people revolt.");
		Tutorial(TutorialTextID.Upgrade, "Upgrade buildings to make more gold.");
		Tutorial(TutorialTextID.Daily, "Come back every day for a gift.");
		// Shop and Combat are the only tutorials given alternate text and a message kind.
		Tutorial(TutorialTextID.Shop, "Drink up and spend your tavern earnings here.", "Buy gems and packs here.", ShowMessage.Inn);
		Tutorial(TutorialTextID.Entourage, "Your court: each member gives a bonus.");
		Tutorial(TutorialTextID.Revolution, "Revolution! Calm the people to make gold again.");
		Tutorial(TutorialTextID.Items, "Items from chests make your kingdom stronger.");
		Tutorial(TutorialTextID.Quest, "Complete pledges to raise your max unrest.");
		Tutorial(TutorialTextID.FastTravel, "Travel to any building you have reached.");
		Tutorial(TutorialTextID.Combat, "Recruit enough soldiers to beat the enemy.", "Your soldiers are ready.", ShowMessage.Combat);
	}

	void Tutorial(TutorialTextID id, string mainText, string altText = "", ShowMessage showMessage = ShowMessage.None)
	{
		TutorialTextManager manager = gameManager.tutorialTextManager;
		TutorialText text = Add<TutorialText>("Tutorial" + id, manager.transform);
		text.id = id;
		text.mainText = mainText;
		text.altText = altText;
		text.showMessage = showMessage;
		// The ?? covers an array that is still null on the first call. Each call rebuilds the
		// array with one more text at the end, so the texts stay in call order.
		List<TutorialText> texts = new List<TutorialText>(manager.tutorialTexts ?? new TutorialText[0]);
		texts.Add(text);
		manager.tutorialTexts = texts.ToArray();
	}

	#region screens

	void BuildUI()
	{
		canvas = Obj("Canvas", null).transform;
		uiManager.panelAnimation = new AnimatorOverrideController("PanelAnimation");
		uiManager.panelController = new AnimatorOverrideController("PanelController");
		uiManager.itemPanels = new[] { new Sprite("CommonPanel"), new Sprite("RarePanel"), new Sprite("EpicPanel"), new Sprite("LegendaryPanel") };
		// The icon order follows SpecialType: None, then Halloween.
		uiManager.specialTypeIcons = new[] { new Sprite("NoSpecial"), new Sprite("HalloweenIcon") };
		uiManager.buttonManager = Add<ButtonManager>("ButtonManager", uiManager.transform);
		uiManager.buttonManager.unpressedSprites = new[] { buttonSprite };
		// Pressed sprites pair by index with the unpressed ones; both arrays have one entry.
		uiManager.buttonManager.pressedSprites = new[] { new Sprite("ButtonPressed") };
		uiManager.coinDisplayController = Add<CoinDisplayController>("CoinDisplay", canvas);
		uiManager.coinDisplayController.coinText = Label("Coins", uiManager.coinDisplayController.transform);
		uiManager.fadeController = Add<FadeController>("Fade", canvas);
		uiManager.fadeController.animator = uiManager.fadeController.gameObject.AddComponent<Animator>();

		// These screen sections read the entities, locks and lists made by the earlier build
		// steps.
		BuildCore();
		BuildBuildingScreens();
		BuildDialogs();
		BuildCourtScreens();
		BuildShopScreens();
		BuildKingdomScreens();

		// The tutorial screen is made with Add, not Screen, so it stays out of allUI.
		uiManager.tutorialUI = Add<TutorialUI>("TutorialScreen", canvas);
		uiManager.tutorialUI.mainPanel = Obj("TutorialScreenPanel", uiManager.tutorialUI.transform).transform;
		uiManager.tutorialUI.tutorialText = Label("TutorialText", uiManager.tutorialUI.mainPanel);
		Btn("TutorialOK", uiManager.tutorialUI.mainPanel, uiManager.tutorialUI.PressOK);

		uiManager.allUI = allUI.ToArray();
		// Everything is hidden only once allUI is complete.
		uiManager.HideEverything();
	}

	void BuildCore()
	{
		// The core screen, like the currency screen below, is made without Screen and stays out of
		// allUI.
		CoreUI core = uiManager.coreUI = Add<CoreUI>("CoreScreen", canvas);
		core.mainPanel = Obj("CorePanel", core.transform).transform;
		Transform panel = core.mainPanel;
		Btn("FastTravelButton", panel, uiManager.ShowFastTravelUI);
		Btn("PledgeButton", panel, uiManager.ShowQuestUI);
		Btn("CourtButton", panel, uiManager.ShowEntourageUI);
		Btn("ItemsButton", panel, uiManager.ShowItemUI);
		Btn("FleeButton", panel, uiManager.ShowPrestigeUI);
		Btn("OptionsButton", panel, uiManager.ShowOptionsUI);
		Btn("InfoButton", panel, uiManager.ShowBuildingInfoUI);
		// The shop button uses UnlockableGameButton with shopLock and gets its label by hand,
		// because Btn adds only a plain GameButton.
		UnlockableGameButton shopButton = AddButton<UnlockableGameButton>(Obj("ShopButton", panel));
		Label("ShopButton", shopButton.transform, "ShopButton");
		shopButton.lockRequirement = shopLock;
		shopButton.GetComponent<Button>().onClick.AddListener(uiManager.ShowShopUI);
		// The season button has no lockRequirement, so CheckUnlocked always shows it. Its own
		// PressButton is its click handler.
		TravelButton travelButton = AddButton<TravelButton>(Obj("SeasonButton", panel));
		Label("SeasonButton", travelButton.transform, "SeasonButton");
		travelButton.overrideUnpressedState = new Sprite("SeasonOn");
		travelButton.overridePressedState = new Sprite("SeasonOnPressed");
		travelButton.GetComponent<Button>().onClick.AddListener(travelButton.PressButton);
		core.unlockableButtons = new UnlockableGameButton[] { shopButton, travelButton };

		core.halloweenPanel = Add<HalloweenPanel>("HalloweenBanner", core.transform);
		core.halloweenPanel.animator = core.halloweenPanel.gameObject.AddComponent<Animator>();
		core.halloweenPanel.baseText = Label("HalloweenText", core.halloweenPanel.transform);
		core.questCompletePanel = Add<QuestCompletePanel>("PledgeBanner", core.transform);
		core.questCompletePanel.animator = core.questCompletePanel.gameObject.AddComponent<Animator>();
		core.questCompletePanel.questIcon = Picture("PledgeBannerIcon", core.questCompletePanel.transform);
		core.questCompletePanel.questText = Label("PledgeBannerText", core.questCompletePanel.transform);

		CurrencyUI currency = uiManager.currencyUI = Add<CurrencyUI>("CurrencyScreen", canvas);
		currency.mainPanel = Obj("CurrencyPanel", currency.transform).transform;
		currency.goldText = Label("Gold", currency.mainPanel);
		currency.gemsText = Label("Gems", currency.mainPanel);
		currency.seasonalText = Label("Pumpkins", currency.mainPanel);
		currency.unrestText = Label("Unrest", currency.mainPanel);
		// The unrest button's transform serves as the revolution panel, and a click calls
		// PressRevolutionPanel.
		currency.revolutionPanel = Btn("UnrestButton", currency.mainPanel, uiManager.PressRevolutionPanel).transform;
	}

	void BuildBuildingScreens()
	{
		// Building and combat are the only screens here that show the core bar and allow
		// interruption.
		BuildingUI building = uiManager.buildingUI = Screen<BuildingUI>("BuildingScreen", false, true, true, true, true);
		Transform panel = building.mainPanel;
		building.buildingName = Label("BuildingName", panel);
		building.buildingLevel = Label("BuildingLevel", panel);
		building.choicePanel = Obj("ChoicePanel", panel).transform;
		building.choiceName = Label("ChoiceName", building.choicePanel);
		building.choiceDesc = Label("ChoiceDesc", building.choicePanel);
		Btn("ChoiceButton", building.choicePanel, building.PressChoice);
		building.upgradePanel = Obj("UpgradePanel", panel).transform;
		building.upgradeName = Label("UpgradeName", building.upgradePanel);
		building.upgradeDesc = Label("UpgradeDesc", building.upgradePanel);
		building.upgradeCost = Label("UpgradeCost", building.upgradePanel);
		building.upgradeCostIcon = Picture("UpgradeCostIcon", building.upgradePanel);
		Btn("UpgradeButton", building.upgradePanel, building.PressUpgrade);
		building.villagerPanel = Obj("VillagerPanel", panel).transform;
		building.villagerName = Label("VillagerName", building.villagerPanel);
		building.villagerLevel = Label("VillagerLevel", building.villagerPanel);
		building.villagerCost = Label("VillagerCost", building.villagerPanel);
		building.villagerIcon = Picture("VillagerIcon", building.villagerPanel);
		Btn("VillagerButton", building.villagerPanel, building.PressVillager);
		// The multiplier panel has a button but no texts; it gets a single label for the level
		// multiplier.
		building.multiplLevelPanel = Panel<MultiplLevelPanel>("Multiplier", panel, true, false);
		building.multiplLevelPanel.levelTimesText = Label("MultiplierTimes", building.multiplLevelPanel.transform);
		// The linked-entity template lives under Templates, and the scroll holder clones it once
		// per linked entity.
		building.linkedEntityHolder = ScrollHolder("LinkedEntities", panel, Panel<BuildingPanel>("Linked", templates));
		building.nextBuildingButton = Btn("NextButton", panel, building.PressNextBuilding).transform;
		// All sub-panels start hidden once every field is assigned.
		building.HideAllPanels();

		BuildingInfoUI info = uiManager.buildingInfoUI = Screen<BuildingInfoUI>("BuildingInfoScreen", false);
		info.buildingName = Label("InfoName", info.mainPanel);
		info.buildingLevel = Label("InfoLevel", info.mainPanel);
		info.buildingCategory = Label("InfoCategory", info.mainPanel);
		BackBtn(info.mainPanel);

		CombatUI combat = uiManager.combatUI = Screen<CombatUI>("CombatScreen", false, true, true, true, true);
		combat.enemyName = Label("EnemyName", combat.mainPanel);
		combat.enemyHealth = Label("EnemyHealth", combat.mainPanel);
		combat.armyDamage = Label("ArmyDamage", combat.mainPanel);
		Btn("FightButton", combat.mainPanel, combat.PressFight);

		ChoiceUI choice = uiManager.choiceUI = Screen<ChoiceUI>("ChoiceScreen", false);
		choice.choiceName = Label("ChoiceTitle", choice.mainPanel);
		// Two choice panels pass 0 or 1 to PressChoice.
		choice.choicePanels = NumberedPanels("Choice", choice.mainPanel, 2, choice.PressChoice);
		BackBtn(choice.mainPanel);

		FastTravelUI fastTravel = uiManager.fastTravelUI = Screen<FastTravelUI>("FastTravelScreen", false);
		TravelPanelBuilding travelPanel = Panel<TravelPanelBuilding>("TravelPanel", templates);
		// The travel button is the template panel's own Button.
		travelPanel.travelButton = travelPanel.GetComponent<Button>();
		travelPanel.empowerIcon = Obj("EmpowerIcon", travelPanel.transform).transform;
		fastTravel.scrollHolder = ScrollHolder("TravelList", fastTravel.mainPanel, travelPanel);
		BackBtn(fastTravel.mainPanel);

		// The cutscene screen is the only one here that hides the currency bar.
		CutsceneUI cutscene = uiManager.cutsceneUI = Screen<CutsceneUI>("CutsceneScreen", false, false);
		cutscene.speakerName = Label("Speaker", cutscene.mainPanel);
		cutscene.lineText = Label("Line", cutscene.mainPanel);
		Btn("NextLine", cutscene.mainPanel, cutscene.PressNext);

		GambleUI gamble = uiManager.gambleUI = Screen<GambleUI>("GambleScreen", false);
		gamble.stakeText = Label("Stake", gamble.mainPanel);
		gamble.resultText = Label("GambleResult", gamble.mainPanel);
		Btn("GambleButton", gamble.mainPanel, gamble.PressGamble);
		BackBtn(gamble.mainPanel);
	}

	void BuildDialogs()
	{
		ConfirmUI confirm = uiManager.confirmUI = Screen<ConfirmUI>("ConfirmScreen", false);
		confirm.confirmPanel = Obj("ConfirmPanel", confirm.mainPanel).transform;
		confirm.confirmName = Label("ConfirmName", confirm.confirmPanel);
		confirm.confirmDesc = Label("ConfirmDesc", confirm.confirmPanel);
		Btn("YesButton", confirm.confirmPanel, confirm.PressYes);
		Btn("NoButton", confirm.confirmPanel, confirm.PressNo);
		// The not-enough panel has no button of its own, and its get-more button calls
		// GetMoreCurrency.
		NotEnoughCurrencyPanel notEnough = confirm.notEnoughCurrencyPanel = Panel<NotEnoughCurrencyPanel>("NotEnough", confirm.mainPanel, false);
		notEnough.extraLockRequirement = shopLock;
		notEnough.yesButtonAnchor = (RectTransform)Btn("GetMoreButton", notEnough.transform, notEnough.GetMoreCurrency).transform;
		notEnough.yestButtonText = Label("GetMoreText", notEnough.yesButtonAnchor);
		// The no and continue buttons both just return.
		notEnough.noButtonAnchor = (RectTransform)Btn("NotEnoughNoButton", notEnough.transform, uiManager.PressReturnButton).transform;
		notEnough.continueButtonAnchor = (RectTransform)Btn("ContinueButton", notEnough.transform, uiManager.PressReturnButton).transform;

		AdvertUI advert = uiManager.advertUI = Screen<AdvertUI>("AdvertScreen", false);
		advert.rewardName = Label("AdRewardName", advert.mainPanel);
		advert.rewardDesc = Label("AdRewardDesc", advert.mainPanel);
		Btn("WatchButton", advert.mainPanel, advert.PressWatch);
		BackBtn(advert.mainPanel);

		// Offline gold is returnable, as are the revolution, prestige, court, character, item and
		// raid screens.
		OfflineGoldUI offline = uiManager.offlineUI = Screen<OfflineGoldUI>("OfflineGoldScreen", true);
		offline.desc = Label("OfflineDesc", offline.mainPanel);
		offline.offlineGold = Label("OfflineGold", offline.mainPanel);
		offline.notAvailableText = Label("DoubleAvailable", offline.mainPanel);
		// The double-gold ad reward starts at amount 0 and is flagged as the offline gold reward.
		offline.doubleGoldReward = Reward<AdReward>("Double Offline Gold", EntityID.OfflineDoubleGold, offline.transform, ResourceID.Gold, 0);
		offline.doubleGoldReward.offlineGoldReward = true;
		offline.doubleGoldButton = Btn("DoubleGoldButton", offline.mainPanel, offline.PressDoubleGoldButton);
		BackBtn(offline.mainPanel);

		UnrestUI unrest = uiManager.unrestUI = Screen<UnrestUI>("UnrestScreen", false, true, true);
		unrest.unrestText = Label("UnrestAmount", unrest.mainPanel);
		unrest.unrestBar = Add<ProgressBar>("UnrestBar", unrest.mainPanel);
		unrest.unrestBar.fill = Obj("UnrestFill", unrest.unrestBar.transform).transform;
		BackBtn(unrest.mainPanel);

		RevolutionUI revolution = uiManager.revolutionUI = Screen<RevolutionUI>("RevolutionScreen", true, true, true);
		revolution.revolutionText = Label("RevolutionPoints", revolution.mainPanel);
		RevolutionPanel option = Panel<RevolutionPanel>("RevolutionOption", templates);
		option.entityRewardAmount = Label("RevolutionOptionCut", option.transform);
		option.adIcon = Obj("AdIcon", option.transform).transform;
		revolution.scrollHolder = ScrollHolder("RevolutionOptions", revolution.mainPanel, option);
		// ad1 and ad2 read revolutionEntities by index, so the two ad rewards must stay at 1 and
		// 2.
		revolution.ad1 = gameManager.revolutionEntities[1];
		revolution.ad2 = gameManager.revolutionEntities[2];

		PrestigeUI prestige = uiManager.prestigeUI = Screen<PrestigeUI>("PrestigeScreen", true);
		prestige.prestigePointAmount = Label("PrestigePoints", prestige.mainPanel);
		prestige.dominationAmount = Label("Domination", prestige.mainPanel);
		prestige.doublePresitge = Reward<AdReward>("Double Prestige", EntityID.DoublePrestigeAd, prestige.transform, ResourceID.DoublePrestige, 1);
		// The flee button calls GameManager.Flee directly.
		prestige.fleeButton = (RectTransform)Btn("FleeConfirmButton", prestige.mainPanel, gameManager.Flee).transform;
		prestige.doubleButton = (RectTransform)Btn("DoubleButton", prestige.mainPanel, prestige.PressDoubleButton).transform;
		prestige.backButton = (RectTransform)BackBtn(prestige.mainPanel).transform;
		// Two animation-only panels mark the prestige doubling.
		prestige.doubleApplied1 = Panel<UIAnimationPanel>("DoubleApplied1", prestige.mainPanel, false, false);
		prestige.doubleApplied2 = Panel<UIAnimationPanel>("DoubleApplied2", prestige.mainPanel, false, false);

		ChestUI chestUI = uiManager.chestUI = Screen<ChestUI>("ChestScreen", false);
		chestUI.chestName = Label("ChestName", chestUI.mainPanel);
		chestUI.chestCost = Label("ChestCost", chestUI.mainPanel);
		chestUI.costIcon = Picture("ChestCostIcon", chestUI.mainPanel);
		chestUI.itemPanel = Obj("ChestItem", chestUI.mainPanel).transform;
		chestUI.itemName = Label("ChestItemName", chestUI.itemPanel);
		chestUI.itemLevel = Label("ChestItemLevel", chestUI.itemPanel);
		chestUI.itemIcon = Picture("ChestItemIcon", chestUI.itemPanel);
		Btn("OpenChestButton", chestUI.mainPanel, chestUI.PressOpen);
		BackBtn(chestUI.mainPanel);
	}

	void BuildCourtScreens()
	{
		EntourageUI court = uiManager.entourageUI = Screen<EntourageUI>("CourtScreen", true);
		// One panel per court member. Panel i gets allEntourage[i] as its entity and passes i to
		// PressCharacter, so the two orders match.
		court.characterPanels = NumberedPanels("Character", court.mainPanel, entourageManager.allEntourage.Length, court.PressCharacter);

		for (int i = 0; i < court.characterPanels.Length; i++)
		{
			court.characterPanels[i].activeEntity = entourageManager.allEntourage[i];
		}
		BackBtn(court.mainPanel);

		EntourageCharacterUI character = uiManager.entourageCharacterUI = Screen<EntourageCharacterUI>("CharacterScreen", true);
		character.entourageName = Label("CharacterName", character.mainPanel);
		character.entourageDesc = Label("CharacterDesc", character.mainPanel);
		character.entourageBonus = Label("CharacterBonus", character.mainPanel);
		character.entourageIcon = Picture("CharacterIcon", character.mainPanel);
		// Four skin slots; the king has the most skins here, three.
		character.skinPanels = NumberedPanels("Skin", character.mainPanel, 4, character.PressSkin);
		BackBtn(character.mainPanel);

		QuestUI quest = uiManager.questUI = Screen<QuestUI>("PledgeScreen", false);
		quest.questTitle = Label("PledgeTitle", quest.mainPanel);
		quest.questDesc = Label("PledgeProgress", quest.mainPanel);
		quest.questReward = Label("PledgeReward", quest.mainPanel);
		quest.totalQuestBonus = Label("PledgeTotal", quest.mainPanel);
		quest.questIcon = Picture("PledgeIcon", quest.mainPanel);
		quest.animationPanel = Panel<UIAnimationPanel>("PledgeAnimation", quest.mainPanel, false, false);
		// The claim button calls QuestManager.ClaimQuestReward.
		quest.button = Btn("ClaimButton", quest.mainPanel, gameManager.questManager.ClaimQuestReward);
		BackBtn(quest.mainPanel);

		ItemUI items = uiManager.itemUI = Screen<ItemUI>("ItemScreen", true);
		items.availableItems = researchManager.itemHolder;
		// The item template has no button and gets a background picture and a level label.
		items.template = Panel<ItemPanel>("Item", templates, false);
		items.template.background = Picture("ItemBackground", items.template.transform);
		items.template.itemLevel = Label("ItemLevel", items.template.transform);
		items.holder = Obj("ItemList", items.mainPanel).transform;
		items.scrollRect = items.holder.gameObject.AddComponent<ScrollRect>();
		items.itemLevel = Label("ItemProgress", items.mainPanel);
		// The chest button is a panel with its own button, so pressing it calls its PressButton
		// with the chest as its entity.
		ChestButton chestButton = Panel<ChestButton>("ChestButton", items.mainPanel);
		chestButton.activeEntity = chest;
		items.chestbuttons = new[] { chestButton };
		BackBtn(items.mainPanel);
	}

	void BuildShopScreens()
	{
		ShopUI shop = uiManager.shopUI = Screen<ShopUI>("ShopScreen", false);
		IAPPanel iapPanel = Panel<IAPPanel>("Offer", templates);
		iapPanel.mainButton = iapPanel.GetComponent<Button>();
		iapPanel.promotionalText = Label("OfferPromotion", iapPanel.transform);
		iapPanel.alreadyBought = Label("AlreadyBought", iapPanel.transform, "Already bought").transform;
		iapPanel.entityRewardAmount = Label("OfferAmount", iapPanel.transform);
		iapPanel.entityRewardIcon = Picture("OfferRewardIcon", iapPanel.transform);
		shop.normalScrollHolder = ScrollHolder("Offers", shop.mainPanel, iapPanel);
		RewardPanel rewardPanel = Panel<RewardPanel>("ShopReward", templates);
		rewardPanel.entityRewardAmount = Label("ShopRewardAmount", rewardPanel.transform);
		shop.rewardScrollHolder = ScrollHolder("ShopRewards", shop.mainPanel, rewardPanel);

		// Six page buttons, ShopPage0 to ShopPage5, matching ShopUI's pages. page copies i so each
		// lambda keeps its own number.
		for (int i = 0; i < 6; i++)
		{
			int page = i;
			Btn("ShopPage" + i, shop.mainPanel, () => shop.SetPanel(page));
		}
		BackBtn(shop.mainPanel);

		OptionsUI options = uiManager.optionsUI = Screen<OptionsUI>("OptionsScreen", false);
		Transform panel = options.mainPanel;
		options.moreGamesPanel = Obj("MoreGames", panel).transform;
		// The more-games link is added first so it is child 0 of its panel, which the next line
		// fetches with GetChild(0). Adding another child before it would wire the button to the
		// wrong object.
		Add<OpenLink>("MoreGamesLink", options.moreGamesPanel).linkString = "https://example.com/more-games";
		Btn("MoreGamesButton", options.moreGamesPanel, options.moreGamesPanel.GetChild(0).GetComponent<OpenLink>().PressButton);
		options.creditsPanel = Obj("Credits", panel).transform;
		Label("CreditsText", options.creditsPanel, "Made by a small team of developers.");
		options.buttonPanel = Panel<UIAnimationPanel>("OptionButtons", panel, false, false);
		Btn("CreditsButton", panel, options.ChangeCredits);
		// Btn returns the button, whose transform becomes the parent of the cutscene and swipes
		// status labels.
		options.cutsceneText = Label("CutsceneText", Btn("CutsceneButton", panel, options.ChangeCutsceneOn).transform);
		options.swipesText = Label("SwipesText", Btn("SwipesButton", panel, options.ChangeSwipesOn).transform);
		// The sound and music buttons toggle their SoundManager flags and share the same Off
		// sprites as overrides.
		options.soundButton = Btn("SoundButton", panel, gameManager.soundManager.ToggleSound).GetComponent<GameButton>();
		options.musicButton = Btn("MusicButton", panel, gameManager.soundManager.ToggleMusic).GetComponent<GameButton>();
		options.soundButton.overrideUnpressedState = options.musicButton.overrideUnpressedState = new Sprite("Off");
		options.soundButton.overridePressedState = options.musicButton.overridePressedState = new Sprite("OffPressed");
		options.optionsText = Label("VersionText", panel);
		options.highScore = Label("HighScore", panel);
		options.iOSHolder = Obj("AppStoreLinks", panel).transform;
		options.googleplayHolder = Obj("PlayStoreLinks", panel).transform;
		// The rate and news buttons live in the store links holder.
		PressRateButton rate = Add<PressRateButton>("Rate", options.googleplayHolder);
		Btn("RateButton", options.googleplayHolder, rate.RateGame);
		OpenLink link = Add<OpenLink>("Link", options.googleplayHolder);
		link.linkString = "https://example.com/news";
		Btn("NewsButton", options.googleplayHolder, link.PressButton);
		// The reset button calls ResetVariables.PressButton.
		ResetVariables reset = Add<ResetVariables>("Reset", panel);
		Btn("ResetButton", panel, reset.PressButton);
		BackBtn(panel);

		// These four screens get no fields here, only a main panel and their flags.
		uiManager.dailyRewardUI = Screen<DailyRewardUI>("DailyRewardScreen", false);
		uiManager.dragonUI = Screen<DragonUI>("DragonScreen", false);
		uiManager.achievementUI = Screen<AchievementUI>("AchievementScreen", false);
		uiManager.reviewUI = Screen<ReviewUI>("ReviewScreen", false);
	}

	void BuildKingdomScreens()
	{
		// Reads the wasteland building from the building manager, so this must run after
		// BuildBuildings.
		WastelandRewards wasteland = buildingManager.GetWastelandRewardBuilding();
		RaidUI raid = uiManager.raidUI = Screen<RaidUI>("RaidScreen", true);
		Transform panel = raid.mainPanel;
		raid.raidIcon = Picture("RaidCamp", panel);
		raid.normalRaid = new Sprite("Camp");
		raid.destroyedRaid = new Sprite("DestroyedCamp");
		raid.raidAnimator = raid.raidIcon.gameObject.AddComponent<Animator>();
		raid.rankAnimator = Add<Animator>("Rank", panel);
		raid.rankIcon = raid.rankAnimator.gameObject.AddComponent<Image>();
		raid.rankSprite = new[] { new Sprite("Rank0"), new Sprite("Rank1"), new Sprite("Rank2") };
		raid.prizeAnimator = Add<Animator>("Prize", panel);
		raid.rewardIcon = Picture("PrizeIcon", raid.prizeAnimator.transform);
		raid.rewardText = Label("PrizeAmount", raid.prizeAnimator.transform);
		// The open button starts the raid. The claim button, like the back button, returns.
		raid.openButton = Btn("OpenRaidButton", panel, raid.Raid);
		raid.returnButton = BackBtn(panel);
		raid.showRewardsButton = Btn("LootButton", panel, uiManager.ShowOrcLootUI);
		raid.claimButton = Btn("ClaimRaidButton", panel, uiManager.PressReturnButton);

		OrcLootUI loot = uiManager.orcLootUI = Screen<OrcLootUI>("LootScreen", false);
		loot.wasteLandReward = wasteland;
		// One loot panel per wasteland reward, three here, named Loot1 to Loot3.
		loot.raidPrizes = new UIPanel[wasteland.wastelandRewards.Length];

		for (int i = 0; i < loot.raidPrizes.Length; i++)
		{
			loot.raidPrizes[i] = Panel<RewardPanel>("Loot" + (i + 1), loot.mainPanel, false);
			loot.raidPrizes[i].entityRewardAmount = Label("Loot" + (i + 1) + "Amount", loot.raidPrizes[i].transform);
		}
		BackBtn(loot.mainPanel);

		TournamentUI tournament = uiManager.tournamentUI = Screen<TournamentUI>("TournamentScreen", false);
		tournament.tournamentName = Label("TournamentName", tournament.mainPanel);
		tournament.tournamentDesc = Label("TournamentDesc", tournament.mainPanel);
		tournament.tournamentTime = Label("TournamentTime", tournament.mainPanel);
		tournament.asterixExplanation = Label("Asterisk", tournament.mainPanel, "* includes points scored before the tournament started").transform;
		// Five rows, each with its own reward pack panel holding one reward panel.
		tournament.tournamentPanels = new TournamentPanel[5];

		for (int i = 0; i < 5; i++)
		{
			TournamentPanel row = Add<TournamentPanel>("Row" + (i + 1), tournament.mainPanel);
			row.icon = Picture("Row" + (i + 1) + "Icon", row.transform);
			row.positionText = Label("Row" + (i + 1) + "Place", row.transform);
			row.scoreText = Label("Row" + (i + 1) + "Score", row.transform);
			row.rankUpText = Label("Row" + (i + 1) + "Rank", row.transform);
			row.arrows = Obj("Row" + (i + 1) + "Arrows", row.transform);
			row.animationPanel = Panel<UIAnimationPanel>("Row" + (i + 1) + "Pulse", row.transform, false, false);
			row.rewardPackPanel = Add<RewardPackPanel>("Row" + (i + 1) + "Rewards", row.transform);
			RewardPanel reward = Panel<RewardPanel>("Row" + (i + 1) + "Reward", row.rewardPackPanel.transform, false);
			reward.entityRewardAmount = Label("Row" + (i + 1) + "RewardAmount", reward.transform);
			row.rewardPackPanel.rewardPanels = new[] { reward };
			tournament.tournamentPanels[i] = row;
		}
		Btn("TournamentInfoButton", tournament.mainPanel, tournament.OpenInfoPanel);
		BackBtn(tournament.mainPanel);
		// The info panel is a child of the screen, not of its main panel.
		tournament.infoPanel = Obj("TournamentInfo", tournament.transform).transform;
		Label("TournamentRules", tournament.infoPanel, "Promote from first place, demote from fourth or fifth.");
		Btn("CloseInfoButton", tournament.infoPanel, tournament.CloseInfoPanel);
	}

	#endregion
}
