/*
 * Building whose core button plays a time-travel spiral to a set location. Its choice panel shows
 * unless a lock requirement exists and is still locked. Its description depends on whether the
 * player is already away in time or in a season.
 */
using UnityEngine;

public class TravelBuilding : BuildingEntity {

   public EntityID moveLocation; // any old buildig for now
   public ExtraLockRequirements choiceLockRequirement;

   public override void PressCoreButton() {

      GetUIManager().PlayTimeSpiral(moveLocation);
   }

   public override bool ShowChoicePanel()
   {
      if (choiceLockRequirement == null)
      {
         return true;
      }
      if (choiceLockRequirement.IsUnlocked())
      {
         return true;
      }
      return false;
   }

   public override string GetUpgradeName() {

      return "Travel in time?";
   }
   
   public override string GetUpgradeDesc() {
      if (GetBuildingManager().InTimeWarpOrSeasonal())
      {
         return "Return to your current time."; 
      }
      else
      {
         return "Travel to the future."; 
      }
   }

}
