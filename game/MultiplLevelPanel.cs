/*
 * Shows the villager level multiplier; pressing the button increases it through the currency
 * manager and relabels the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiplLevelPanel : BuildingPanel
{
    public Text levelTimesText;

    public override void UpdatePanel()
    {
        // Values 0 to 4 map to x1, x5, x10, x25 and xMAX; any other value leaves the label
        // unchanged.
        switch(GetCurrencyManager().GetVillagerLevelMultiplier())
        {
            case (0):
                levelTimesText.text = "x1";
            break;

            case (1):
                levelTimesText.text = "x5";
            break;

            case (2):
                levelTimesText.text = "x10";
            break;

            case (3):
                levelTimesText.text = "x25";
            break;

            case (4):
                levelTimesText.text = "xMAX";
            break;
        }
    }

    public override void PressButton()
    {
        GetCurrencyManager().IncreaseVillagerLevelMultiplier();
        UpdatePanel();
    }
}
