/*
 * A building whose choice list holds the perks stored for it in save data. Two perk IDs are saved
 * under keys built from the building's entity ID, "PerkName" and slot 1 or 2. Each save rebuilds
 * the perks array by filtering researchHolder.research down to the entries that match either ID.
 * The choice panel stays up until a choice is made, and at max level the upgrade texts switch to
 * buff prompts.
 */
using System.Collections.Generic;
using UnityEngine;

public class PerkBuilding : DecisionBuildingEntity
{
    public GameEntity[] perks;
    public ResearchHolder researchHolder;

    public EntityID GetPerkID(int number)
    {
        // The key is the entity ID followed by "PerkName" and the slot number. PerkManager reads a
        // 0 in slot 1 as meaning no perks have been picked yet.
        return (EntityID)GetSaveManager().GetSaveData(GetEntityID() + "PerkName" + number);
    }

    public void SavePerkID(int number, EntityID entityID)
    {
        GetSaveManager().SaveData(GetEntityID() + "PerkName" + number, (int)entityID);
        // The array is rebuilt after every single save, so after slot 1 is saved it briefly
        // matches only the new slot 1 ID and the old slot 2 ID.
        RebuildPerks();
    }

    /// <summary>
    /// The result keeps the order of researchHolder.research, not slot order. An ID with no match
    /// adds nothing, and if both slots hold the same ID, each matching entry is still added only
    /// once.
    /// </summary>
    public void RebuildPerks()
    {
        EntityID id1 = GetPerkID(1);
        EntityID id2 = GetPerkID(2);

        List<GameEntity> newPerkList = new List<GameEntity>();

        for(int i = 0; i < researchHolder.research.Length; i++)
        {
            if(researchHolder.research[i].GetEntityID() == id1 || researchHolder.research[i].GetEntityID() == id2)
            {
                newPerkList.Add(researchHolder.research[i]);
            }
        }

        perks = newPerkList.ToArray();
    }

    public override GameEntity[] GetChoiceEntities()
    {
        return perks;
    }

    public override bool IsBuildingTravellable()
    {
        return false;
    }

    public override string GetChoiceName()
    {
        return "Choose Perk";
    }

    /// <summary>
    /// The panel is shown only while MadeChoice returns false.
    /// </summary>
    public override bool ShowChoicePanel()
    {
        if(MadeChoice() == false)
        {
            return true;
        }
        return false;
    }

    public override string GetUpgradeDesc()
    {
        if (IsEntityMaxLevel())
        {
            return "Choose an alien buff.";
        }
        return base.GetUpgradeDesc();
    }

    public override string GetUpgradeName()
    {
        if (IsEntityMaxLevel())
        {
            return "Choose a buff?";
        }
        return base.GetUpgradeName();
    }

    /// <summary>
    /// True only when the entity linked at this number is the chosen one.
    /// </summary>
    public override bool ShowLinkedResearchPanel(int number)
    {
        if(GetChosenEntity() == GetLinkedEntity(number))
        {
            return true;
        }
        return false;
    }
}
