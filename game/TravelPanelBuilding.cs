/*
 * Fast-travel list entry for one building: a travellable building shows its name and normal icon,
 * any other shows a black silhouette, "???" and a disabled button.
 */
using UnityEngine;
using UnityEngine.UI;

public class TravelPanelBuilding : UIPanel 
{

	public Button travelButton;

   public Transform empowerIcon;

   public BuildingEntity GetBuildingEntity ()
   {
      return (BuildingEntity) GetActiveEntity();
   }

   public override void UpdatePanel ()
   {
      if (GetBuildingEntity() != null)
      {
         entityIcon.sprite = GetBuildingEntity().GetEntityIcon();

     
        if (GetBuildingEntity().IsCurrentlyTravellable() == true)
        {
           entityName.text = GetBuildingEntity().GetEntityName();
           entityIcon.color = Color.white;
           travelButton.interactable = true;
        }
        else
        {
           entityIcon.color = Color.black;
           entityName.text = "???";
            travelButton.interactable = false;
        }

         // Reset on every update so the icon reflects only the current building; it is shown just
         // for an empower entity above level 0.
         empowerIcon.gameObject.SetActive(false);
         if (GetBuildingEntity().empowerEntity != null && GetBuildingEntity().empowerEntity.GetLevel() > 0)
         {
            empowerIcon.gameObject.SetActive(true);
         }
      }
   }

   public override void PressButton ()
   {
      GetUIManager().fastTravelUI.TravelToBuilding(GetBuildingEntity(), true);
   }

}
