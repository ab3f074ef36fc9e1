/*
 * A building whose cost amount and cost type come from its linked purchase entity. It shows the
 * choice panel only while locked and never shows the upgrade panel.
 */
using UnityEngine;

public class RewardBuilding : BuildingEntity
{
    public override double GetCostAmount()
    {
        return GetLinkedEntityToPurchase().GetCostAmount();
    }

    public override ResourceID GetCostType()
    {
        return GetLinkedEntityToPurchase().GetCostType();
    }

    public override bool ShowChoicePanel()
    {
        if (IsUnlocked())
        {
            return false;
        }
        return true;
    }

    public override bool ShowBuildingUpgradePanel()
    {
        return false;
    }
}
