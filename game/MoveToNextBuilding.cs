/*
 * Moves on to the next building on arrival and is skipped once completed.
 */
using UnityEngine;

public class MoveToNextBuilding : BuildingEntity {

    public override void ActionsOnArrival()
    {
        GetBuildingManager().MoveToNextBuilding();
    }

    public override bool IgnoreOnceCompleted()
    {
        return true;
    }
}
