/*
 * Each test starts a fresh game with new Play(), drives it with steps such as "click Name", "wait
 * seconds" and "key Escape", then reads back texts, the open screen and currency amounts. Gold,
 * gems and counters are often set directly so a test starts from known numbers. new Play(false)
 * starts the game again, and the tests that use it expect saved data to carry over. Store answers,
 * leaderboard scores and opened links are checked through GoogleIAB.answerPaid,
 * PlayGameServices.submittedScores and the play log.
 */
using System.Collections.Generic;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>
/// One short test for each part of the game, played through the Main scene as the start program builds it.
/// </summary>
public class GameplayTests
{
	[Fact]
	public void Loading_ShowsTheStepsThenTheCottageWithItsCourtPledgeAndPerks()
	{
		Play play = new Play();

		// Only log lines that start with Loading are compared, so the four progress steps must
		// appear in this order with no other Loading line among them.
		Assert.Equal(new[] { "Loading 10%", "Loading 30%", "Loading 40%", "Loading 60%" }, play.log.Where(line => line.StartsWith("Loading")));
		Assert.Equal("BuildingScreen", play.Screen);
		Assert.Equal("Cottage", play.Text("BuildingName"));
		Assert.Equal("0", play.Text("Gold"));
		Entourage king = play.Game.entourageManager.king;
		Assert.True(king.holder.gameObject.activeSelf);
		// The king walks to (0, -3) at the starting Cottage. Compare (30, -3) once the court has
		// moved on to the Farm in the Move test.
		Assert.Equal(new Vector2(0, -3), king.targetDestination);
		Assert.Equal((int)QuestID.EarnGold, play.Game.questManager.GetQuestID());
		Assert.Equal(EntityID.BuildingFarm, play.Game.questManager.GetQuestBuilding().entityID);
		PerkBuilding perks = play.Building<PerkBuilding>(EntityID.BuildingPerk);
		// The perk shrine already has its two perks rolled when loading ends. The Perks test later
		// offers these perks as choices.
		Assert.Equal(2, perks.perks.Length);
	}

	[Fact]
	public void BuildUp_PaysGoldRaisesTheLevelOrShowsNotEnoughGold()
	{
		Play play = new Play();
		// Ten gold is exactly the cost shown in the confirm text, so paying leaves 0 and the
		// second upgrade cannot be afforded.
		play.Gold = 10;

		play.Do("click UpgradeButton");
		Assert.Equal("Upgrade for 10 Gold?", play.Text("ConfirmDesc"));
		play.Do("click YesButton");

		Assert.Equal(0, play.Gold);
		Assert.Equal("Level 1", play.Text("BuildingLevel"));
		Assert.Equal("0", play.Text("Gold"));
		play.Do("click UpgradeButton");
		Assert.Equal("Not enough Gold", play.Text("NotEnoughName"));
		Assert.Equal("Continue", play.Text("GetMoreText"));
		play.Do("click GetMoreButton");
		Assert.Equal("BuildingScreen", play.Screen);
	}

	[Fact]
	public void Move_NextFastTimeAndSeasonalTravelTakeTheCourtAlong()
	{
		Play play = new Play();
		// Cutscenes are turned off first, so arriving at the Farm does not open the cutscene
		// screen that the Cutscenes test expects there.
		play.Game.conversationManager.ToggleCutscenes();

		play.Do("click NextButton", "wait 1");
		Assert.Equal("Farm", play.Text("BuildingName"));
		Assert.Equal(new Vector2(30, -3), play.Game.entourageManager.king.targetDestination);

		play.Do("click FastTravelButton");
		// Before the upgrade the first fast-travel panel is named ???. After it, the second panel
		// names the Farm.
		Assert.Equal("???", play.Text("TravelPanel0/TravelPanelName"));
		play.Do("click BackButton");
		play.Upgrade();
		play.Do("click FastTravelButton");
		Assert.Equal("Farm", play.Text("TravelPanel1/TravelPanelName"));

		// The travel building's choice moves the court to the Future City, whose choice text then
		// offers the way back. From there the season button opens the Seasonal Shop, and a second
		// press returns to the Cottage.
		play.TravelTo(EntityID.BuildingTravel);
		Assert.Equal("Travel to the future.", play.Text("ChoiceDesc"));
		play.Do("click ChoiceButton", "wait 1.1");
		Assert.Equal("Future City", play.Text("BuildingName"));
		Assert.Equal("Return to your current time.", play.Text("ChoiceDesc"));

		play.Do("click SeasonButton", "wait 1.1");
		Assert.Equal("Seasonal Shop", play.Text("BuildingName"));
		play.Do("click SeasonButton", "wait 1.1");
		Assert.Equal("Cottage", play.Text("BuildingName"));
	}

	[Fact]
	public void Gold_ComesEachSecondFromTapsAndTheGoldTapper()
	{
		Play play = new Play();
		play.Upgrade();

		// Four seconds at 1.25 gold per second give 5 gold, compared to three decimals.
		play.Do("wait 4");
		Assert.Equal(4 * 1.25, play.Gold, 3);

		play.Gold = 0;
		// One tap on the Cottage must give exactly 2 gold at once, with no wait.
		play.Do("click Cottage");
		Assert.Equal(2, play.Gold);

		play.Building(EntityID.BuildingFarm).SetLevel(1);
		play.Gold = 0;
		// Sixty seconds of tapper time must attach the gold tapper to the Farm, set to level 1
		// above. Two seconds of tapping must then bring in at least 100 gold.
		play.Currencies.AddGoldTapperTime(60);
		play.Do("wait 2");
		Assert.Equal(play.Building(EntityID.BuildingFarm), play.Game.entourageManager.goldTapperAttachment.attachedBuildingToTap);
		Assert.True(play.Gold >= 10 * 10);

		// With the multiplier at x5, one click on the villager button ends with the Cottage
		// villager at level 5. The 1000 gold is there to pay for it.
		play.Do("click Multiplier");
		Assert.Equal("x5", play.Text("MultiplierTimes"));
		play.Gold = 1000;
		play.Do("click VillagerButton");
		Assert.Equal(5, play.Building<GoldGenBuilding>(EntityID.BuildingCottage).GetVillager().GetVillagerLevel());
	}

	[Fact]
	public void Pledge_ProgressesCompletesAndIsClaimed()
	{
		Play play = new Play();
		play.Upgrade();

		// After one upgrade the first pledge is met within a second, so the banner already reads
		// Pledge Complete.
		play.Do("wait 1");
		Assert.Equal("Pledge Complete", play.Text("PledgeBannerText"));
		play.Do("click PledgeButton");
		Assert.Equal("Pledge Complete!", play.Text("PledgeTitle"));
		play.Do("click ClaimButton");

		Assert.Equal(1, play.Currencies.GetQuestCompleteNumber().GetCurrencyAmount());
		// Claiming raises max unrest to 135, written as 100 + 25 + 10, and sets the score to 2500.
		// The pledge screen then no longer shows the completed title.
		Assert.Equal(100 + 25 + 10, play.Game.GetMaxUnrest());
		Assert.Equal(2500, play.Currencies.GetScore().GetCurrencyAmount());
		Assert.NotEqual("Pledge Complete!", play.Text("PledgeTitle"));
	}

	[Fact]
	public void Raid_GrantsOneRewardRanksUpAndShowsTheLoot()
	{
		Play play = new Play();
		play.TravelTo(EntityID.BuildingWastelandReward);
		// The raid pledge is forced with a goal of one, so a single raid completes it.
		play.Game.questManager.SetQuestID((int)QuestID.RaidNumber);
		play.Game.questManager.SetQuestGoal(1);
		double gold = play.Gold, gems = play.Currencies.GetGems().GetCurrencyAmount(), prestige = play.Currencies.GetPrestige().GetCurrencyAmount();

		// The open button is gone 1.2 s after the raid starts, and the claim button is up 2 s
		// later.
		play.Do("click ChoiceButton", "click OpenRaidButton", "wait 1.2");
		Assert.False(play.Shown("OpenRaidButton"));
		play.Do("wait 2");
		Assert.True(play.Shown("ClaimRaidButton"));

		// Gold, gems and prestige each count 1 if they grew. A sum of 1 means the raid paid out in
		// exactly one of them.
		Assert.Equal(1, (play.Gold > gold ? 1 : 0) + (play.Currencies.GetGems().GetCurrencyAmount() > gems ? 1 : 0) + (play.Currencies.GetPrestige().GetCurrencyAmount() > prestige ? 1 : 0));
		Assert.Equal(1, play.Currencies.GetOrcRank().GetCurrencyAmount());
		Assert.Equal(1, play.Currencies.GetTotalRaidNumber().GetCurrencyAmount());
		Assert.Equal(50000, play.Currencies.GetScore().GetCurrencyAmount());
		Assert.Equal(1, PlayGameServices.submittedScores["leaderboard_raids"]);
		Assert.True(play.Game.questManager.IsQuestComplete());
		// A second raid that is only opened, not waited out, leaves the total raid count at 1.
		play.Do("click ClaimRaidButton", "click ChoiceButton", "click OpenRaidButton");
		Assert.Equal(1, play.Currencies.GetTotalRaidNumber().GetCurrencyAmount());
		play.Do("click LootButton");
		Assert.Equal("Orc Gems", play.Text("Loot2Name"));
	}

	[Fact]
	public void Tournament_RivalsScoreTheClockRunsDownAndThePlaceIsRewarded()
	{
		Play play = new Play();
		play.Currencies.GetPrestigeNumber().SetCurrencyAmount(3);
		play.TravelTo(EntityID.BuildingTournament);

		play.Do("click ChoiceButton", "click YesButton");
		Assert.Equal("TournamentScreen", play.Screen);
		// Rival scores are summed over tournament slots 0 to 3, and after 20 s the sum must have
		// grown.
		double rivals = Enumerable.Range(0, 4).Sum(i => play.Currencies.GetTournamentScore(i).GetCurrencyAmount());
		play.Do("wait 20");
		Assert.True(Enumerable.Range(0, 4).Sum(i => play.Currencies.GetTournamentScore(i).GetCurrencyAmount()) > rivals);
		// 4m 40s left after 20 s means the clock began at 5 minutes. The further 281 s outlasts
		// the 280 s left and brings up the result prompt.
		Assert.Equal("0h 04m 40s", play.Text("TournamentTime"));
		Assert.Equal("1st Place", play.Text("Row1Place"));
		Assert.Contains("Promote", play.Text("Row1Rank"));
		Assert.Contains("Maintain", play.Text("Row3Rank"));

		play.Do("wait 281");
		Assert.Equal("ConfirmScreen", play.Screen);
		play.Do("click YesButton");
		// Accepting the result pays 5 gems, clears the active tournament and moves the counter on
		// to tournament 1.
		Assert.Equal(5, play.Currencies.GetGems().GetCurrencyAmount());
		Assert.Null(play.Game.tournamentManager.GetActiveTournament());
		Assert.Equal(1, play.Game.tournamentManager.GetNextTournamentNumber());
	}

	[Fact]
	public void Characters_ShowTheirBonusAndSkinsAreChosenBoughtOrShopped()
	{
		Play play = new Play();
		// Fifty gems are exactly the price of the second skin, since buying it leaves 0.
		play.Currencies.GetGems().SetCurrencyAmount(50);

		play.Do("click CourtButton");
		Assert.Equal("King", play.Text("Character1Name"));
		play.Do("click Character1");
		// The king's bonus goes from +25% to +50% Gold with the gem skin on, and Skin1 later puts
		// the plain skin back.
		Assert.Equal("+25% Gold", play.Text("CharacterBonus"));
		play.Do("click Skin2");
		Assert.Equal(0, play.Currencies.GetGems().GetCurrencyAmount());
		Assert.Equal((int)EntityID.SkinKingGem, play.Game.entourageManager.king.GetActiveSkinID());
		Assert.Equal("CourtScreen", play.Screen);
		play.Do("click Character1");
		Assert.Equal("+50% Gold", play.Text("CharacterBonus"));
		play.Do("click Skin1");
		Assert.Equal((int)EntityID.SkinKing, play.Game.entourageManager.king.GetActiveSkinID());
		// The third skin sends the player to the shop, whose first offer is the Halloween Pack.
		play.Do("click Skin3");
		Assert.Equal("ShopScreen", play.Screen);
		Assert.Equal("Halloween Pack", play.Text("Offer0/OfferName"));
	}

	[Fact]
	public void Visits_TheEnemyOfTheStateCrossesAndTheTapMasterAppearsInSmoke()
	{
		Play play = new Play();
		EnemyOfTheState visitor = play.Game.entourageManager.enemyOfTheState;

		// After two minutes the enemy of the state is heading for (-5, -1).
		play.Do("wait 120");
		Assert.Equal(new Vector2(-5, -1), visitor.targetDestination);

		TapMaster tapMaster = play.Game.entourageManager.tapMaster;
		play.TravelTo(EntityID.BuildingWeavers);
		play.Upgrade();
		// Moving on from the upgraded Weavers, the tap master is hidden at first. It shows up with
		// its Smoke trigger within ten seconds, and travelling to the building already active
		// keeps it visible.
		play.Do("click NextButton");
		Assert.False(tapMaster.holder.gameObject.activeSelf);
		play.Do("wait 10");
		Assert.True(tapMaster.holder.gameObject.activeSelf);
		Assert.Equal("Smoke", tapMaster.tapMasterSmoke.lastTrigger);
		play.TravelTo(play.Game.buildingManager.GetActiveBuilding().GetEntityID());
		Assert.True(tapMaster.holder.gameObject.activeSelf);
	}

	[Fact]
	public void Revolution_FollowsMaxUnrestAndAnOptionEndsIt()
	{
		Play play = new Play();
		// Unrest one below the maximum is enough for the Revolution prompt to appear within 1.1 s.
		play.Currencies.GetUnrest().SetCurrencyAmount(play.Game.GetMaxUnrest() - 1);

		play.Do("wait 1.1");
		Assert.Equal("Revolution!", play.Text("ConfirmName"));
		play.Do("click NoButton");
		// Declining does not end it: after a restart the same prompt is shown again.
		play = new Play(false);
		Assert.Equal("Revolution!", play.Text("ConfirmName"));
		play.Do("click YesButton");
		Assert.Equal("RevolutionScreen", play.Screen);
		Assert.True(play.Game.entourageManager.backgroundAgitators[0].holder.gameObject.activeSelf);
		Assert.Equal("Suppress", play.Text("RevolutionOption0/RevolutionOptionName"));
		Assert.Equal("Bribe the Crowd", play.Text("RevolutionOption1/RevolutionOptionName"));
		Assert.False(play.Shown("RevolutionOption2"));
		play.Building(EntityID.BuildingCottage).SetLevel(1);
		double gold = play.Gold;
		// Even with the Cottage at level 1, three seconds of revolution bring in no gold.
		play.Do("wait 3");
		Assert.Equal(gold, play.Gold);

		play.Do("click RevolutionOption1", "click WatchButton");
		Assert.False(play.Game.InRevolution());
		// Bribing the crowd through the watch button ends the revolution with unrest at 55,
		// compared with no decimals.
		Assert.Equal(55, play.Currencies.GetUnrest().GetCurrencyAmount(), 0);
		Assert.Equal("BuildingScreen", play.Screen);
	}

	[Fact]
	public void Flee_BanksPrestigeAndResetsTheKingdom()
	{
		Play play = new Play();
		play.Upgrade();
		play.Currencies.GetUnrest().SetCurrencyAmount(50);
		// Half the pledge and 50 unrest fix the flee reward at 6 prestige points and 6.7%
		// domination.
		play.Game.questManager.SetQuestCurrent(0.5);
		play.Do("click FleeButton");
		Assert.Equal("6", play.Text("PrestigePoints"));
		Assert.Equal("6.7%", play.Text("Domination"));
		// Doubling through the watch button turns the 6 points into 12, which the confirm button
		// then banks as prestige.
		play.Do("click DoubleButton", "click WatchButton");
		Assert.Equal("12", play.Text("PrestigePoints"));

		play.Do("click FleeConfirmButton");

		Assert.Equal(12, play.Currencies.GetPrestige().GetCurrencyAmount());
		Assert.Equal(1, play.Currencies.GetPrestigeNumber().GetCurrencyAmount());
		// Fleeing puts the Cottage back at level 0 with the court there. Unrest and pledge
		// progress return to 0, and the flee count is 1.
		Assert.Equal(0, play.Building(EntityID.BuildingCottage).GetLevel());
		Assert.Equal("Cottage", play.Text("BuildingName"));
		Assert.Equal("Level 0", play.Text("BuildingLevel"));
		Assert.Equal(0, play.Currencies.GetUnrest().GetCurrencyAmount());
		Assert.Equal(0, play.Game.questManager.GetQuestCurrent());
	}

	[Fact]
	public void OfflineGold_IsReportedAndDoubledOnceADay()
	{
		Play play = new Play();
		play.Upgrade();
		play.Do("wait 1");
		SaveManager save = play.Game.saveManager;
		// Moving the last save time 100 s back makes the next start count 100 s offline, about 125
		// gold at 1.25 per second.
		save.SaveDataDouble("LastSaveTime", save.GetLastSaveTime() - 100);
		double gold = play.Gold;

		play = new Play(false);
		Assert.Equal("OfflineGoldScreen", play.Screen);
		Assert.Equal("The people kept working while you were offline!", play.Text("OfflineDesc"));
		Assert.Contains(play.Text("OfflineGold"), new[] { "125", "126" });
		// Doubling adds twice the offline sum, 250 up to 257, on top of the gold read before the
		// restart.
		play.Do("click DoubleGoldButton", "click WatchButton");
		Assert.InRange(play.Gold, gold + 250, gold + 257);

		save = play.Game.saveManager;
		// A second offline report right after shows DoubleAvailable as a countdown in parentheses
		// ending in s, since the daily double was already used.
		save.SaveDataDouble("LastSaveTime", save.GetLastSaveTime() - 100);
		play = new Play(false);
		Assert.StartsWith("(", play.Text("DoubleAvailable"));
		Assert.EndsWith("s)", play.Text("DoubleAvailable"));
	}

	[Fact]
	public void Shop_ListsPricesAndBuysOnlyWhenTheStorePays()
	{
		Play play = new Play();
		// The shop button stays hidden until the Farm's two dialogue lines are stepped through and
		// a building is upgraded.
		Assert.False(play.Shown("ShopButton"));
		play.TravelTo(EntityID.BuildingFarm);
		play.Do("click NextLine", "click NextLine");
		play.Upgrade();
		play.Do("click ShopButton", "click TutorialOK", "click ShopPage0");
		Assert.Equal("$0.99", play.Text("Offer0/OfferCost"));

		// While GoogleIAB.answerPaid is false, clicking the offer grants nothing and the button
		// stays interactable.
		play.Do("click Offer0");
		Assert.Equal(0, play.Currencies.GetGems().GetCurrencyAmount());
		Assert.True(Host.Find("Offer0").GetComponent<UnityEngine.UI.Button>().interactable);

		GoogleIAB.answerPaid = true;
		play.Do("click Offer0", "click YesButton");
		Assert.Equal(100, play.Currencies.GetGems().GetCurrencyAmount());
		// After a second purchase attempt the offer reads Already bought. It stays marked after a
		// restart.
		play.Do("click ShopButton", "click Offer0", "click YesButton", "click ShopButton");
		Assert.Equal("Already bought", play.Text("Offer0/AlreadyBought"));

		play = new Play(false);
		play.Do("click BackButton", "click ShopButton");
		Assert.True(play.Shown("Offer0/AlreadyBought"));

		// With all prefs removed, a restart still expects the pack's steward skin at level 1 but 0
		// gems, so the skin comes back without the 100 gems.
		P31Prefs.removeAll();
		play = new Play(false);
		Assert.Equal(1, play.Game.entourageManager.steward.entourageSkins.research[1].GetLevel());
		Assert.Equal(0, play.Currencies.GetGems().GetCurrencyAmount());
	}

	[Fact]
	public void Items_AChestLevelsARandomItemAndTheProgressShows()
	{
		Play play = new Play();
		play.Currencies.GetGems().SetCurrencyAmount(10);

		play.Do("click ItemsButton");
		Assert.Equal("Crown", play.Text("ItemName"));
		// Opening one chest takes an item to level 1, and the progress goes from 0.0% to 6.7%.
		Assert.Equal("0.0%", play.Text("ItemProgress"));
		play.Do("click ChestButton", "click OpenChestButton");
		Assert.Equal("Level 1", play.Text("ChestItemLevel"));
		play.Do("click BackButton");
		Assert.Equal("ItemScreen", play.Screen);
		Assert.Equal("6.7%", play.Text("ItemProgress"));
		// Once every item is at its max level, opening another chest leaves 5 of the 10 gems set
		// at the start.
		foreach (ResearchEntity item in play.Game.researchManager.itemHolder.research)
		{
			item.SetLevel(item.GetMaxLevel());
		}
		play.Do("click ChestButton", "click OpenChestButton");
		Assert.Equal(5, play.Currencies.GetGems().GetCurrencyAmount());
	}

	[Fact]
	public void Research_BonusesAddUpOverEveryHolderAndFleeClearsThePerks()
	{
		Play play = new Play();
		ResearchEntity perk = (ResearchEntity)play.Building<PerkBuilding>(EntityID.BuildingPerk).researchHolder.research[0];
		play.Building<PrisonBuilding>(EntityID.BuildingPrison).researchHolder.research[0].PurchasedEntity(0);
		play.Game.researchManager.itemHolder.research[2].PurchasedEntity(0);
		// The four terms add to 0.9. After Flee only 0.3 remains, the drop of 0.6 that the test
		// name lays on the cleared perks.
		perk.PurchasedEntity(0);

		Assert.Equal(0.25 + 0.1 + 0.05 + 0.5, play.Game.researchManager.GetBonusAmount(BonusID.BonusGold), 6);
		play.Game.Flee();
		Assert.Equal(0.25 + 0.05, play.Game.researchManager.GetBonusAmount(BonusID.BonusGold), 6);
	}

	[Fact]
	public void Perks_OfferTwoOfTheRolledPerksAndTheChoiceGivesItsBonus()
	{
		Play play = new Play();
		play.TravelTo(EntityID.BuildingPerk);
		PerkBuilding shrine = play.Building<PerkBuilding>(EntityID.BuildingPerk);

		// One cost's worth of gold and one choice click stay on the building screen. Reaching the
		// choice screen takes the gold again and two clicks.
		play.Gold = shrine.GetCostAmount();
		play.Do("click ChoiceButton");
		Assert.Equal("BuildingScreen", play.Screen);
		play.Gold = shrine.GetCostAmount();
		play.Do("click ChoiceButton", "click ChoiceButton");
		Assert.Equal("ChoiceScreen", play.Screen);
		// The first offered choice is the shrine's first rolled perk. Once picked, it is at level
		// 1, its bonus counts at least one level, and it is the only linked entry.
		Assert.Equal(shrine.perks[0].entityName, play.Text("Choice1Name"));
		play.Do("click Choice1");

		ResearchEntity chosen = (ResearchEntity)shrine.perks[0];
		Assert.Equal(1, chosen.GetLevel());
		Assert.True(play.Game.researchManager.GetBonusAmount(chosen.bonusID) >= chosen.bonusPerLevel);
		Assert.Equal(chosen.entityName, play.Text("Linked0/LinkedName"));
		Assert.False(play.Shown("Linked1"));
	}

	[Fact]
	public void Combat_RecruitsWinTheFightAndMoveOn()
	{
		Play play = new Play();
		play.TravelTo(EntityID.BuildingRecruiters);
		play.Upgrade();
		play.Gold = 100000;
		// Two clicks on the linked unit take it to level 3, with gold to spare.
		play.Do("click Linked0", "click Linked0");
		Assert.Equal(3, play.Building<UnitGenBuilding>(EntityID.BuildingRecruiters).linkedCombatEntity.GetLevel());

		play.Do("click NextButton", "wait 1");
		Assert.Equal("CombatScreen", play.Screen);
		// Army damage 30 becomes 33 after the first item is bought, a rise of 10%, read after a
		// one-second wait.
		Assert.Equal("30", play.Text("ArmyDamage"));
		play.Game.researchManager.itemHolder.research[0].PurchasedEntity(0);
		play.Do("wait 1");
		Assert.Equal("33", play.Text("ArmyDamage"));
		// After a restart the game comes back on the combat screen. One fight wins it and moves
		// the court on to the Wall.
		play = new Play(false);
		play.Do("wait 1");
		Assert.Equal("CombatScreen", play.Screen);
		play.Do("click TutorialOK", "click FightButton", "wait 1");

		Assert.True(play.Building(EntityID.BuildingNomans).IsCombatEncounterComplete());
		Assert.Equal("Wall", play.Text("BuildingName"));
	}

	[Fact]
	public void Halloween_ScaringGivesPumpkinsAndPlaysTheCutscene()
	{
		Play play = new Play();
		play.Currencies.GetPrestigeNumber().SetCurrencyAmount(1);
		// With the prestige count at 1, the season button, Next and two dialogue lines lead to the
		// Scare? choice.
		play.Do("click SeasonButton", "wait 1.1", "click NextButton", "click NextLine", "click NextLine");
		Assert.Equal("Scare?", play.Text("ChoiceName"));

		play.Do("click ChoiceButton");

		// Scaring gives 2 seasonal currency, shown as +2 Presents, and starts a cutscene whose
		// line is Boo!.
		Assert.Equal(2, play.Currencies.GetSeasonal().GetCurrencyAmount());
		Assert.Equal("+2 Presents", play.Text("HalloweenText"));
		Assert.Equal("CutsceneScreen", play.Screen);
		Assert.Equal("Boo!", play.Text("Line"));
	}

	[Fact]
	public void Options_ToggleSettingsRateLinkAndReset()
	{
		Play play = new Play();
		play.Do("click OptionsButton");
		Assert.Equal("Version 1.0", play.Text("VersionText"));
		Assert.Equal("Cutscenes ON", play.Text("CutsceneText"));
		// Each toggle is clicked once, so cutscenes, swipes, sound and music all end up off and
		// the credits show.
		play.Do("click CutsceneButton", "click SwipesButton", "click SoundButton", "click MusicButton", "click CreditsButton");
		Assert.False(play.Game.soundManager.IsMusicOn());
		Assert.Equal("Cutscenes OFF", play.Text("CutsceneText"));
		Assert.Equal("Swipes OFF", play.Text("SwipesText"));
		Assert.False(play.Game.soundManager.IsSoundOn());
		Assert.True(play.Shown("CreditsText"));

		play.Do("click RateButton", "click NewsButton");
		Assert.Contains(play.log, line => line.StartsWith("OpenURL: https://play.google.com/"));
		Assert.Contains("OpenURL: https://example.com/news", play.log);
		// After the rate and news links, the save holds 1.0 under VersionNumberRate.
		Assert.Equal("1.0", play.Game.saveManager.GetSaveDataString("VersionNumberRate"));

		// Reset sends the game back to the Loading scene and removes the CutscenesOff pref.
		play.Do("click ResetButton");
		Assert.Equal("Loading", Host.ActiveScene);
		Assert.False(P31Prefs.hasKey("CutscenesOff"));
	}

	[Fact]
	public void Tutorials_StartOnFirstOpenAndCloseForGoodOnOK()
	{
		Play play = new Play();
		play.Do("click PledgeButton");
		Assert.Equal("Complete pledges to raise your max unrest.", play.Text("TutorialText"));
		// OK closes a tutorial for good, so reopening the pledge screen does not show it again.
		play.Do("click TutorialOK");
		Assert.False(play.Shown("TutorialText"));
		play.Do("click BackButton", "click PledgeButton");
		Assert.False(play.Shown("TutorialText"));

		play.Game.uiManager.ShowShopUI(0);
		Assert.Equal("Buy gems and packs here.", play.Text("TutorialText"));
		// The shop tutorial text depends on the building: at the Tavern it speaks of tavern
		// earnings.
		play.TravelTo(EntityID.BuildingTavern);
		play.Game.uiManager.ShowShopUI(0);
		Assert.Equal("Drink up and spend your tavern earnings here.", play.Text("TutorialText"));
	}

	[Fact]
	public void Back_EscapeReturnsOnceThenQuitsFromTheBuilding()
	{
		Play play = new Play();
		// Escape first closes the character view, then the court screen, and on the building
		// screen it asks to quit.
		play.Do("click CourtButton", "click TutorialOK", "click Character1", "key Escape");
		Assert.Equal("CourtScreen", play.Screen);
		play.Do("key Escape");
		Assert.Equal("BuildingScreen", play.Screen);
		play.Do("key Escape");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void Cutscenes_PlayOnceOnArrival()
	{
		Play play = new Play();
		// Arriving at the Farm plays its cutscene, which Escape does not close; two lines end it.
		play.Do("click NextButton", "wait 0.1", "key Escape");
		Assert.Equal("CutsceneScreen", play.Screen);
		Assert.Equal("Steward", play.Text("Speaker"));
		// The steward walks to (28, -3) during the scene, two short of the king's (30, -3) there.
		Assert.Equal(new Vector2(28, -3), play.Game.entourageManager.steward.targetDestination);
		play.Do("click NextLine", "click NextLine");
		Assert.Equal("BuildingScreen", play.Screen);

		play.TravelTo(EntityID.BuildingCottage);
		// Coming back to the Farm later shows no cutscene, since each plays once.
		play.Do("click NextButton", "wait 0.1");
		Assert.Equal("BuildingScreen", play.Screen);
	}

	[Fact]
	public void Gamble_StakesAMinuteOfIncome()
	{
		Play play = new Play();
		play.Upgrade();
		play.Gold = 1000;

		play.Do("click TavernGamble");
		// The stake of 75 is one minute of the 1.25 gold per second seen after one upgrade: 60 ×
		// 1.25.
		Assert.Equal("75", play.Text("Stake"));
		HashSet<double> changes = new HashSet<double>();

		// Ten gambles must show both a loss and a win of exactly the stake, and no other change.
		for (int i = 0; i < 10; i++)
		{
			double gold = play.Gold;
			play.Do("click GambleButton");
			changes.Add(play.Gold - gold);
		}
		Assert.Equal(new HashSet<double> { -75, 75 }, changes);
	}
}
