/*
 * Each test drives one run of the game through Play, which clears saved prefs and the store,
 * resets the host, seeds Random with 7 and starts the scenes, so random rolls repeat from run to
 * run. Tests mix direct manager calls, which set up state quickly, with clicked commands that go
 * through the UI, then assert on currencies, screens and shown text. Play(false) keeps the saved
 * prefs, so a second Play acts as a restart that reloads what the first run saved. The tests share
 * static state and rely on the assembly setting that turns off parallel test runs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths the gameplay rests on.
/// </summary>
public class RuleTests
{
	[Fact]
	public void Pledges_PickByPriorityAndProgressOnlyOnTheirTarget()
	{
		Play play = new Play();
		QuestManager quests = play.Game.questManager;

		quests.SetNewQuest();
		Assert.NotEqual((int)QuestID.RaidNumber, quests.GetQuestID());
		// With the wall at level 0 the raid-count pledge is not picked; once the wall is at level
		// 1 the next pick is that pledge.
		play.Building(EntityID.BuildingWall).SetLevel(1);
		quests.SetNewQuest();
		Assert.Equal((int)QuestID.RaidNumber, quests.GetQuestID());
		// Earning gold counts for nothing toward a raid pledge.
		quests.ProgressQuest(QuestID.EarnGold, 100, null, true);
		Assert.False(quests.IsQuestComplete());

		quests.SetQuestID((int)QuestID.LevelUpVillager);
		quests.SetEntityTargetID((int)EntityID.BuildingFarm);
		quests.SetQuestGoal(20);
		// An amount of 18 on the cottage leaves the count at 0, while the same amount on the
		// target farm gives 19, one short of the goal of 20.
		quests.ProgressQuest(QuestID.LevelUpVillager, 18, play.Building(EntityID.BuildingCottage), false);
		Assert.Equal(0, quests.GetQuestCurrent());
		quests.ProgressQuest(QuestID.LevelUpVillager, 18, play.Building(EntityID.BuildingFarm), false);
		Assert.Equal(19, quests.GetQuestCurrent());
		Assert.False(quests.IsQuestComplete());

		// Claiming before the pledge is complete must leave the max unrest unchanged.
		double maxUnrest = play.Game.GetMaxUnrest();
		quests.ClaimQuestReward();
		Assert.Equal(maxUnrest, play.Game.GetMaxUnrest());

		// After an upgrade, with the target moved to the cottage, one villager click is expected
		// to bring the count to 2.
		play.Upgrade();
		quests.SetEntityTargetID((int)EntityID.BuildingCottage);
		play.Gold = 10;
		play.Do("click VillagerButton");
		Assert.Equal(2, quests.GetQuestCurrent());

		quests.SetQuestID((int)QuestID.ReachBuilding);
		quests.SetEntityTargetID((int)EntityID.BuildingFarm);
		quests.SetQuestGoal(1);
		quests.SetQuestCurrent(0);
		// Cutscenes are toggled before the trip; reaching the farm and upgrading it must then
		// complete the reach pledge, goal 1 counted from 0.
		play.Game.conversationManager.ToggleCutscenes();
		play.TravelTo(EntityID.BuildingFarm);
		play.Upgrade();
		Assert.True(quests.IsQuestComplete());
	}

	[Fact]
	public void Tournament_StandingsBreakTiesToTheLaterSlotAndThePlacePicksTheTier()
	{
		Play play = new Play();
		TournamentManager tournaments = play.Game.tournamentManager;
		// Slots 1 and 2 tie at 40 and the later slot 2 ranks first, then slot 4 (20), slot 0 (10)
		// and slot 3 (5).
		double[] scores = { 10, 40, 40, 5, 20 };
		play.Currencies.GetPrestigeNumber().SetCurrencyAmount(3);
		tournaments.StartNewTournament();

		for (int i = 0; i < 5; i++)
		{
			play.Currencies.GetTournamentScore(i).SetCurrencyAmount(scores[i]);
		}
		Assert.Equal(new List<int> { 2, 1, 4, 0, 3 }, tournaments.GetTournamentPositions());

		// An offline span of 1000 ends the tournament, zeroes its time and is expected to add 300
		// * 1.5 * 0.5 = 225 to slot 0, giving 235.
		tournaments.AdjustTournamentForOfflineTime(1000);
		Assert.True(tournaments.IsTournamentOver());
		Assert.Equal(0, play.Currencies.GetTournamentTime().GetCurrencyAmount());
		Assert.Equal(10 + 300 * 1.5 * 0.5, play.Currencies.GetTournamentScore(0).GetCurrencyAmount());
		// Slot 4 at 1000 takes first place, and completing yields 50 gems and Silver as the next
		// tournament.
		play.Currencies.GetTournamentScore(4).SetCurrencyAmount(1000);
		tournaments.CompleteTournament();
		Assert.Equal((int)TournamentID.Silver, tournaments.GetNextTournamentNumber());
		Assert.Equal(50, play.Currencies.GetGems().GetCurrencyAmount());

		tournaments.StartNewTournament();
		Assert.Equal("Silver Tournament", play.Text("TournamentName"));
		Assert.Equal("100 Gems", play.Text("Row1RewardName"));
		// In Silver, slot 4 at 300 with the time zeroed completes for 20 more gems, 70 in all, and
		// the next tournament falls back to Bronze.
		play.Currencies.GetTournamentScore(4).SetCurrencyAmount(300);
		play.Currencies.GetTournamentTime().SetCurrencyAmount(0);
		tournaments.CompleteTournament();
		Assert.Equal((int)TournamentID.Bronze, tournaments.GetNextTournamentNumber());
		Assert.Equal(50 + 20, play.Currencies.GetGems().GetCurrencyAmount());
	}

	[Fact]
	public void NotEnough_OffersTheShopOnceUnlockedAndNothingIsPaid()
	{
		Play play = new Play();
		play.TravelTo(EntityID.BuildingFarm);
		// The trip to the farm is followed by two NextLine clicks before the first upgrade.
		play.Do("click NextLine", "click NextLine");
		play.Upgrade();
		// With 1 gold the next upgrade, costing 75, can't be paid, so the click opens the
		// not-enough panel.
		play.Gold = 1;

		play.Do("click UpgradeButton");
		Assert.Equal("Get More", play.Text("GetMoreText"));
		Assert.Equal("Not enough Gold. You need 75 but you only have 1.", play.Text("NotEnoughDesc"));
		// Get More leads to the shop, whose first offer is Pile of Gems; gold and the farm level
		// stay as they were.
		play.Do("click GetMoreButton");
		Assert.Equal("ShopScreen", play.Screen);
		Assert.Equal("Pile of Gems", play.Text("Offer0/OfferName"));
		Assert.Equal(1, play.Gold);
		Assert.Equal(1, play.Building(EntityID.BuildingFarm).GetLevel());
	}

	[Fact]
	public void Revolution_StopsUnrestAndGoldAndSuppressNeedsItsPrice()
	{
		Play play = new Play();
		play.Upgrade();
		play.Game.EnterRevolution();
		play.Gold = 10;
		play.Currencies.GetUnrest().SetCurrencyAmount(40);

		// Waiting 2 in a revolution leaves gold at 10 and unrest at 40.
		play.Do("wait 2");
		Assert.Equal(10, play.Gold);
		Assert.Equal(40, play.Currencies.GetUnrest().GetCurrencyAmount());
		// Option 0 with only 10 gold shows the not-enough panel and the revolution goes on.
		play.Do("click RevolutionOption0");
		Assert.Equal("Not enough Gold", play.Text("NotEnoughName"));
		Assert.True(play.Game.InRevolution());

		// With 50 gold, Get More here returns to the revolution screen, not the shop; the second
		// try ends the revolution, clears unrest and hides the first background agitator.
		play.Gold = 50;
		play.Do("click GetMoreButton");
		Assert.Equal("RevolutionScreen", play.Screen);
		play.Do("click RevolutionOption0");
		Assert.False(play.Game.InRevolution());
		Assert.Equal(0, play.Currencies.GetUnrest().GetCurrencyAmount());
		Assert.False(play.Game.entourageManager.backgroundAgitators[0].holder.gameObject.activeSelf);
	}

	[Fact]
	public void Revolution_TheSecondAdShowsOnceTheFirstIsUsedToday()
	{
		Play play = new Play();
		play.Game.EnterRevolution();
		// Option 1 followed by Watch uses the first ad; in the next revolution option 1 reads
		// Promise Bread and option 2 is not shown.
		play.Do("click RevolutionOption1", "click WatchButton");
		play.Game.EnterRevolution();
		play.Do("wait 0.1");

		Assert.Equal("Promise Bread", play.Text("RevolutionOption1/RevolutionOptionName"));
		Assert.False(play.Shown("RevolutionOption2"));
	}

	[Fact]
	public void Flee_LocksTheNewCourtRerollsPerksAndKeepsItems()
	{
		Play play = new Play();
		PerkBuilding shrine = play.Building<PerkBuilding>(EntityID.BuildingPerk);
		Entourage sneak = play.Game.entourageManager.sneak;
		ItemEntity item = (ItemEntity)play.Game.researchManager.itemHolder.research[0];
		sneak.PurchasedEntity(0);
		item.PurchasedEntity(0);
		shrine.MakeChoice(shrine.perks[0]);
		play.Currencies.GetDoublePrestige().SetCurrencyAmount(1);
		List<EntityID> rolls = new List<EntityID>();

		// Twenty flees from the seeded Random must give more than one distinct perk in slot 1,
		// with two perks kept each time.
		for (int i = 0; i < 20; i++)
		{
			play.Game.Flee();
			rolls.Add(shrine.GetPerkID(1));
			Assert.Equal(2, shrine.perks.Length);
		}

		// After fleeing, the sneak is locked again but stays permanently unlocked, the steward is
		// unlocked, the perk choice is cleared, the item keeps level 1 and doubled prestige is
		// spent to 0.
		Assert.False(sneak.IsUnlocked());
		Assert.True(sneak.IsPermUnlocked());
		Assert.True(play.Game.entourageManager.steward.IsUnlocked());
		Assert.False(shrine.MadeChoice());
		Assert.True(rolls.Distinct().Count() > 1);
		Assert.Equal(1, item.GetLevel());
		Assert.Equal(0, play.Currencies.GetDoublePrestige().GetCurrencyAmount());
	}

	[Fact]
	public void OfflineTime_MakesNoGoldInARevolution()
	{
		Play play = new Play();
		play.Upgrade();
		play.Game.EnterRevolution();
		SaveManager save = play.Game.saveManager;
		// Moving LastSaveTime back by 100 gives the restart below offline time to account for.
		save.SaveDataDouble("LastSaveTime", save.GetLastSaveTime() - 100);
		double gold = play.Gold;

		// The restart reloads the saved revolution: no offline gold, gold unchanged and the
		// background agitator still shown.
		play = new Play(false);

		Assert.Equal(0, play.Currencies.GetOfflineGoldAmount());
		Assert.Equal(gold, play.Gold);
		Assert.True(play.Game.entourageManager.backgroundAgitators[0].holder.gameObject.activeSelf);
	}

	[Fact]
	public void Skins_HalloweenSkinsRaiseTheScareAndOwnedSkinsStayChosen()
	{
		Play play = new Play();
		// Buying the king's third skin makes the Halloween skin active at once.
		EntourageSkin pumpkinKing = (EntourageSkin)play.Game.entourageManager.king.entourageSkins.research[2];
		pumpkinKing.PurchasedEntity(0);
		Assert.Equal((int)EntityID.SkinKingHalloween, play.Game.entourageManager.king.GetActiveSkinID());
		play.Currencies.GetPrestigeNumber().SetCurrencyAmount(1);

		// The season flow, run with prestige 1 and the Halloween skin owned, is expected to leave
		// 2.5 seasonal currency.
		play.Do("click SeasonButton", "wait 1.1", "click NextButton", "click NextLine", "click NextLine", "click ChoiceButton");

		Assert.Equal(2.5, play.Currencies.GetSeasonal().GetCurrencyAmount());
		// After a restart the owned skin is still the active one.
		play = new Play(false);
		Assert.Equal((int)EntityID.SkinKingHalloween, play.Game.entourageManager.king.GetActiveSkinID());
	}

	[Fact]
	public void Back_IsIgnoredWhileTheRaidChestOpens()
	{
		Play play = new Play();
		play.TravelTo(EntityID.BuildingWastelandReward);
		// Escape while the raid chest opens keeps the raid screen; after waiting 2.1, Escape
		// returns to the building screen.
		play.Do("click ChoiceButton", "click OpenRaidButton", "key Escape");
		Assert.Equal("RaidScreen", play.Screen);
		play.Do("wait 2.1", "key Escape");
		Assert.Equal("BuildingScreen", play.Screen);
	}
}
