/*
 * Fills three labels with the active building's name, level text and category text each time the
 * panel updates.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildingInfoUI : UIClass
{
    public Text buildingName;
    public Text buildingLevel;
    public Text buildingCategory;

    public override void UpdatePanel()
    {
        buildingName.text = GetActiveBuilding().GetEntityName();
        buildingLevel.text = GetActiveBuilding().GetLevelText();
        buildingCategory.text = GetActiveBuilding().GetCategoryText();
    }
}
