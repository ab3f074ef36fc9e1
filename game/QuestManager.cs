/*
 * Runs one active quest whose whole state lives in save data under QuestID, QuestEntityID,
 * QuestGoal and QuestCurrent. The only copy kept in memory is questBuilding. SetNewQuest picks a
 * quest type in a fixed order of priority: raid, max, reach, villager, then gold. Each type's
 * setter writes the goal and the target building. Gameplay code reports progress through
 * ProgressQuest, which ignores other quest types and other buildings and shows the completion
 * popup once, when the quest turns complete. ClaimQuestReward counts the completion, rolls the
 * next quest and refreshes the quest UI.
 */
using UnityEngine;
using Prime31;

public class QuestManager : Manager
{
    public Sprite goldIcon;
    public Sprite raidIcon;

    /// <summary>
    /// Cached building for QuestEntityID. It is refreshed only by SetEntityTargetID and
    /// InitializeManager.
    /// </summary>
    public BuildingEntity questBuilding;

    public BuildingEntity GetQuestBuilding()
    {
        return questBuilding;
    }

    public override void ResetManager()
    {
        SetNewQuest();
    }

    public override void InitializeManager()
    {
        // The cache is not saved, so it is rebuilt from the saved target ID. A QuestID of 0 means
        // no quest is active.
        questBuilding = GetBuildingManager().FindBuildingById((EntityID)GetEntityTargetID());

        if (GetQuestID() == 0)
        {
            StartDefaultQuest();
        }
    }

    public void StartDefaultQuest()
    {
        // Writes raw ID 1 with goal 1 on the farm, without going through SetNewQuest and without
        // touching QuestCurrent.
        SetQuestID(1);
        SetQuestGoal(1);
        SetEntityTargetID((int)EntityID.BuildingFarm);
    }

    /// <summary>
    /// True only when a questable building exists for argument -1, it has a gold-gen building, and
    /// that building's villager is below level 15.
    /// </summary>
    public bool PlayVillagerQuest()
    {
        BuildingEntity buildingEntity = GetBuildingManager().GetNextQuestableBuilding(-1);

        if (buildingEntity == null)
        {
            return false;
        }

        if (buildingEntity.GetGoldGenBuilding() == null)
        {
            return false;
        }

        if(buildingEntity.GetGoldGenBuilding().GetVillager().GetVillagerLevel() < 15)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True whenever the wall is unlocked. Because SetNewQuest checks this first, raid quests win
    /// over every other type from that point on.
    /// </summary>
    public bool PlayRaidQuest()
    {
        if(GetBuildingManager().FindBuildingById(EntityID.BuildingWall).IsUnlocked() == false)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Needs a questable building for argument 2. Then Random.Range(0, 2) returns 0 or 1, which
    /// gives even odds.
    /// </summary>
    public bool PlayReachQuest()
    {
        if (GetBuildingManager().GetNextQuestableBuilding(2) == null)
        {
            return false;
        }

        if (Random.Range(0, 2) == 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only a building at level 0 or 1 with a gold-gen building qualifies, and then only on a 50%
    /// roll.
    /// </summary>
    public bool PlayUpgradeQuest()
    {
        BuildingEntity buildingEntity = GetBuildingManager().GetNextQuestableBuilding(0);

        if(buildingEntity == null)
        {
            return false;
        }

        if (buildingEntity.GetGoldGenBuilding() == null)
        {
            return false;
        }

        if(buildingEntity.GetLevel() <= 1 && Random.Range(0, 2) == 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A base of 25 plus the quest-reward bonus. QuestUI shows it as Max Unrest.
    /// </summary>
    public double GetQuestRewardAmount()
    {
        return 25 + GetBonus(BonusID.BonusQuestReward);
    }

    /// <summary>
    /// Does nothing unless the quest is complete. Here the only currency change is one more
    /// completed quest, and 2500 score is added after the UI refresh.
    /// </summary>
    public void ClaimQuestReward()
    {
        if (IsQuestComplete())
        {
            GetCurrencyManager().GetQuestCompleteNumber().AddCurrencyAmount(1);

            SetQuestID(0);
            SetNewQuest();

            GetUIManager().questUI.AnimatePanelMoving();
            GetUIManager().questUI.UpdatePanel();

            IncreaseScore(2500);
        }
    }

    /// <summary>
    /// An entityToCheck of null skips the building check, which is what RaidUI relies on. Additive
    /// calls add to QuestCurrent. Otherwise it stores amount + 1, the same offset SetVillagerQuest
    /// uses: an amount of 19 stores 20 and meets a goal of 20.
    /// </summary>
    public void ProgressQuest(QuestID questIDToCheck, double amount, GameEntity entityToCheck, bool additive)
    {
        // This is always true, so the check below fires only when a quest changes from incomplete
        // to complete.
        bool needsToBeComplete = true;

        if (((int)questIDToCheck == GetQuestID()))
        {
            if(entityToCheck != null && entityToCheck.GetEntityID() != GetQuestBuilding().GetEntityID())
            {
                return;
            }

            bool wasComplete = IsQuestComplete();

            if (additive)
            {
                SetQuestCurrent(GetQuestCurrent() + amount);
            }
            else
            {
                SetQuestCurrent(amount + 1);
            }

            // Because wasComplete was read before the update, further progress on a quest that is
            // already complete does not show the popup again.
            if(IsQuestComplete() == needsToBeComplete && wasComplete == false)
            {
                GetUIManager().questUI.UpdatePanel();
                GetUIManager().coreUI.ShowQuestCompletePanel(GetQuestIcon(),true);
                GetUIManager().coreUI.CheckUnlockableButtons();
            }
        }
    }

    /// <summary>
    /// Uses &gt;=, so overshooting still counts. A goal of 0 is complete at once; for example, a
    /// gold quest rolled at 0 gold per second.
    /// </summary>
    public bool IsQuestComplete()
    {
        if(GetQuestCurrent() >= GetQuestGoal())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns null for any quest ID not listed here.
    /// </summary>
    public Sprite GetQuestIcon()
    {
        switch ((QuestID)GetQuestID())
        {
            case QuestID.RaidNumber:
                return raidIcon;
            case QuestID.EarnGold:
                return goldIcon;
            case QuestID.ReachBuilding:
                return GetQuestBuilding().GetEntityIcon();
            case QuestID.MaxBuilding:
                // Uses the last entry of the target building's entityIcon array.
                return GetQuestBuilding().entityIcon[GetQuestBuilding().entityIcon.Length -1];
            case QuestID.LevelUpVillager:
                return GetQuestBuilding().GetVillager().GetVillagerIcon();
        }

        return null;
    }

    /// <summary>
    /// The complete state overrides every per-type title.
    /// </summary>
    public string GetQuestName()
    {
        if (IsQuestComplete())
        {
            return "Pledge Complete!";
        }

        switch ((QuestID)GetQuestID())
        {
            case QuestID.EarnGold:
                return "Earn " + ConvertNumberToNiceNumber(GetQuestGoal()) + " gold";
            case QuestID.ReachBuilding:
                return "Revolutionize the " + GetQuestBuilding().GetEntityName();
            case QuestID.MaxBuilding:
                return "Max out the " + GetQuestBuilding().GetEntityName();
            case QuestID.RaidNumber:
                return "Complete a raid";
            case QuestID.LevelUpVillager:
                return "Get " + GetQuestBuilding().GetVillager().GetVillagerName() + " to level " + ConvertNumberToNiceNumber(GetQuestGoal());
        }

        return null;
    }

    public string GetQuestDesc()
    {
        if (IsQuestComplete())
        {
            return "A great success for our kingdom. Claim your reward.";
        }

        switch ((QuestID)GetQuestID())
        {
            case QuestID.EarnGold:
                return ConvertNumberToNiceNumber(GetQuestCurrent()) + " of " + ConvertNumberToNiceNumber(GetQuestGoal()) + " gold earned.";
            case QuestID.ReachBuilding:
                return "Reach and revolutionize the " + GetQuestBuilding().GetEntityName() + ".";
            case QuestID.MaxBuilding:
                // Level 0 gets its own wording instead of showing "level 0".
                if(GetQuestBuilding().GetLevel() == 0)
                {
                    return "The " + GetQuestBuilding().GetEntityName() + " is not yet levelled up.";
                }
                return "The " + GetQuestBuilding().GetEntityName() + " is currently level " + GetQuestBuilding().GetLevel() + ".";
            case QuestID.RaidNumber:
                return ConvertNumberToNiceNumber(GetQuestCurrent()) + " of "+ ConvertNumberToNiceNumber(GetQuestGoal()) + " raids completed.";
            case QuestID.LevelUpVillager:
                // QuestCurrent already carries the +1 offset, so a level-12 villager shows as 13
                // of 20.
                return "" + ConvertNumberToNiceNumber(GetQuestCurrent()) + " of " + ConvertNumberToNiceNumber(GetQuestGoal()) + " levels gained.";
        }

        return null;
    }

    /// <summary>
    /// QuestID is zeroed first, so the check that follows reads back that 0. QuestCurrent is also
    /// reset before a type is chosen, and the villager setter then overwrites it.
    /// </summary>
    public void SetNewQuest()
    {
        SetQuestID(0);

        if(GetQuestID() == 0)
        {
            SetQuestCurrent(0);

            if(PlayRaidQuest())
            {
                SetQuestID((int)QuestID.RaidNumber);
                SetRaidQuest();
            }
            else if(PlayUpgradeQuest())
            {
                SetQuestID((int)QuestID.MaxBuilding);
                SetMaxQuest();
            }
            else if(PlayReachQuest())
            {
                SetQuestID((int)QuestID.ReachBuilding);
                SetReachQuest();
            }
            else if(PlayVillagerQuest())
            {
                SetQuestID((int)QuestID.LevelUpVillager);
                SetVillagerQuest();
            }
            else
            {
                SetQuestID((int)QuestID.EarnGold);
                SetGoldQuest();
            }
        }

    }

    /// <summary>
    /// The reach target uses argument 1 or 2 with even odds; the goal is a single report.
    /// </summary>
    void SetReachQuest()
    {
        SetQuestGoal(1);

        int maxBuilding = 1;

        if (Random.Range(0,2) == 0)
        {
            maxBuilding = 2;
        }

        SetEntityTargetID ((int)GetBuildingManager().GetNextQuestableBuilding(maxBuilding).entityID);
    }

    /// <summary>
    /// The goal scales with current income: at 10 gold per second it is 50,000 gold, which is 5000
    /// seconds of income.
    /// </summary>
    void SetGoldQuest()
    {
        SetQuestGoal(5000 * GetBuildingManager().GetGoldPerSec(false));
    }

    void SetRaidQuest()
    {
        SetQuestGoal(1);
    }

    void SetVillagerQuest()
    {
        // Setting the target refreshes questBuilding, which the next line reads.
        SetEntityTargetID((int)GetBuildingManager().GetNextQuestableBuilding(-1).entityID);

        int currentLevel = GetQuestBuilding().GetVillager().GetVillagerLevel();

        // Stores the level + 1, matching ProgressQuest's non-additive offset; for example, level
        // 12 stores 13 against a goal of 20.
        SetQuestCurrent(currentLevel + 1);

        // The target is fixed at 20, although PlayVillagerQuest accepts any villager below level
        // 15.
        int targetLevel = 20;

        SetQuestGoal(targetLevel);

    }

    /// <summary>
    /// Goal 1 with the next questable building for argument 0 as the target.
    /// </summary>
    void SetMaxQuest()
    {
        SetQuestGoal(1);
        SetEntityTargetID((int)GetBuildingManager().GetNextQuestableBuilding(0).entityID);
    }

    /// <summary>
    /// Each getter and setter reads or writes save data directly on every call. Only
    /// SetEntityTargetID also refreshes the questBuilding cache.
    /// </summary>
    public void SetQuestID(int amount)
    {
        GetSaveManager().SaveData("QuestID", amount);
    }

    public int GetQuestID()
    {
        return GetSaveManager().GetSaveData("QuestID");
    }

    public void SetEntityTargetID(int amount)
    {
        GetSaveManager().SaveData("QuestEntityID", amount);
        questBuilding = GetBuildingManager().FindBuildingById((EntityID)GetEntityTargetID());
    }

    public int GetEntityTargetID()
    {
        return GetSaveManager().GetSaveData("QuestEntityID");
    }

    public void SetQuestGoal(double amount)
    {
        GetSaveManager().SaveDataDouble("QuestGoal", amount);
    }

    public double GetQuestGoal()
    {
        return GetSaveManager().GetSaveDataDouble("QuestGoal");
    }

    public void SetQuestCurrent(double amount)
    {
        GetSaveManager().SaveDataDouble("QuestCurrent", amount);
    }

    public double GetQuestCurrent()
    {
        return GetSaveManager().GetSaveDataDouble("QuestCurrent");
    }
}
