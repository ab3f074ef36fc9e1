/*
 * Lays the active decision building's choice entities onto a fixed set of panels and passes a
 * chosen index back to the building.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The choices of the active decision building, one panel each; a panel's button calls
/// PressChoice with its index.
/// </summary>
public class ChoiceUI : UIClass
{
    public Text choiceName;
    public UIPanel[] choicePanels;

    public DecisionBuildingEntity GetDecisionBuilding()
    {
        // The cast throws if the active building is not a DecisionBuildingEntity, so this screen
        // needs one to be active.
        return (DecisionBuildingEntity)GetActiveBuilding();
    }

    public override void UpdatePanel()
    {
        GameEntity[] choices = GetDecisionBuilding().GetChoiceEntities();
        choiceName.text = GetDecisionBuilding().GetChoiceName();

        for(int i = 0; i < choicePanels.Length; i++)
        {
            // Panels beyond the number of choices are hidden, and choices beyond the number of
            // panels are not shown.
            if(i < choices.Length)
            {
                choicePanels[i].gameObject.SetActive(true);
                choicePanels[i].BuildPanel(choices[i]);
            }
            else
            {
                choicePanels[i].gameObject.SetActive(false);
            }
        }
    }

    public void PressChoice(int number)
    {
        GetDecisionBuilding().MakeChoice(GetDecisionBuilding().GetChoiceEntities()[number]);
    }
}
