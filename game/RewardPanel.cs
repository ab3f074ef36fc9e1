/*
 * Reward panel: after the base update it adds the reward amount and the resource icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardPanel : UIPanel
{
    public RewardEntity GetRewardEntity()
    {
        return (RewardEntity)GetActiveEntity();
    }

    public override void UpdatePanel()
    {
        base.UpdatePanel();

        // The amount text and icon are optional; a panel without them skips that step.
        if(entityRewardAmount != null)
        {
            entityRewardAmount.text = ConvertNumberToNiceNumber(GetRewardEntity().GetRewardAmount());
        }

        if(entityRewardIcon != null)
        {
            entityRewardIcon.sprite = GetResourceIcon(GetRewardEntity().GetRewardType());
        }
    }
}
