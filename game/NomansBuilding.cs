/*
 * A combat building that cannot be travelled to, records its won encounter in save data and is
 * skipped afterwards.
 */
using UnityEngine;

public class NomansBuilding : BuildingEntity {

    public override bool IgnoreOnceCompleted()
    {
        if(IsCombatEncounterComplete())
        {
            return true;
        }

        return false;
    }

    public override void CompleteCombatEncounter()
    {
        // Read before saving, so the move happens only if this encounter was the active building.
        bool canMoveToNextBuilding = GetBuildingManager().IsActiveBuildingCombatEncounter();
        
        GetSaveManager().SaveData("Entity" + entityID + "CombatUnlocked", 1);
        UpdateEntity();

        if(canMoveToNextBuilding)
        {
            GetBuildingManager().MoveToNextBuilding();
        }
    }

    public override bool IsBuildingTravellable()
    {
        return false;
    }
}
