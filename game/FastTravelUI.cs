using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A TravelPanelBuilding for each main-line building, made by the scroll holder.
/// </summary>
public class FastTravelUI : UIClass
{
    public UIScrollHolder scrollHolder;

    public override void UpdatePanel()
    {
        scrollHolder.SetGameEntities(new List<GameEntity>(GetBuildingManager().buildings), false);
    }

    public void TravelToBuilding(BuildingEntity building, bool instant)
    {
        GetBuildingManager().MoveToBuilding(building.GetEntityID(), instant, true);
    }
}
