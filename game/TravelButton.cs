/*
 * Switches between the seasonal shop and the cottage, with the button's toggled state marking the
 * seasonal side; during a revolution it only opens the revolution screen.
 */
using UnityEngine;

public class TravelButton : UnlockableGameButton {


   public ExtraLockRequirements choiceLockRequirement;

   public void PressButton () 
   {
      if (InRevolution())
      {
         GetUIManager().ShowRevolutionUI();
      }
      else 
      {
         if (GetBuildingManager().InSeasonal() == false)
         {
            GetUIManager().PlaySeasonalSpiral(EntityID.BuildingSeasonalShop);
            SetToToggledState();
         }
         else 
         {
            GetUIManager().PlaySeasonalSpiral(EntityID.BuildingCottage);
            SetToUntoggledState();
         }
      }
   }

}
