/*
 * Draws the quest card from QuestManager: the title, the progress text, the icon, the reward for
 * one quest and the running Max Unrest total. The claim button can be pressed, and the panel
 * pulses, only while the quest is complete.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestUI : UIClass
{
    public Text questTitle;
    public Text questDesc;
    public Text questReward;
    public Text totalQuestBonus;

    public Image questIcon;

    public UIAnimationPanel animationPanel;
    public Button button;

    /// <summary>
    /// Only the description depends on QuestCurrent, so this part changes as progress is made.
    /// </summary>
    public void UpdateCurrencies()
    {
        questDesc.text = GetQuestManager().GetQuestDesc();
    }

    /// <summary>
    /// Stops the completion pulse first so that shrink and pulse play cleanly for the claim.
    /// </summary>
    public void AnimatePanelMoving()
    {
        animationPanel.ConstantPulse(false);
        animationPanel.Shrink();
        animationPanel.Pulse();
    }

    public override void UpdatePanel()
    {
        questTitle.text = GetQuestManager().GetQuestName();

        UpdateCurrencies();

        questReward.text = "+" + ConvertNumberToNiceNumber(GetQuestManager().GetQuestRewardAmount()) + " Max Unrest";

        questIcon.sprite = GetQuestManager().GetQuestIcon();

        if (GetQuestManager().IsQuestComplete())
        {
            animationPanel.ConstantPulse(true);
            button.interactable = true;
        }
        else
        {
            animationPanel.ConstantPulse(false);
            button.interactable = false;
        }

        totalQuestBonus.text = "+" + ConvertNumberToNiceNumber(GetCurrencyManager().GetQuestMaxUnrestAmount()) + " Max Unrest";
    }
}
