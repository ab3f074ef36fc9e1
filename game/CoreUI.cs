/*
 * Passes animation requests to its Halloween and quest-complete panels, and on each update has
 * every unlockable button recheck whether it is unlocked.
 */
using UnityEngine;

/// <summary>
/// Navigation bar that stays on screen; its buttons open the other screens.
/// </summary>
public class CoreUI : UIClass
{
    public HalloweenPanel halloweenPanel;
    public QuestCompletePanel questCompletePanel;
    public UnlockableGameButton[] unlockableButtons;

    public void ShowHalloweenPanel(double baseAmount)
    {
        halloweenPanel.SetHalloweenAnimation(baseAmount);
    }

    public void ShowQuestCompletePanel(Sprite questIcon, bool isQuest)
    {
        questCompletePanel.SetQuestAnimation(questIcon, isQuest);
    }

    public void CheckUnlockableButtons()
    {
        for(int i = 0; i < unlockableButtons.Length; i++)
        {
            unlockableButtons[i].CheckUnlocked();
        }
    }

    public override void UpdatePanel()
    {
        // Updating only rechecks the buttons; the two animation panels are driven by their own
        // calls.
        CheckUnlockableButtons();
    }
}
