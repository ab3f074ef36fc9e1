/*
 * A reward panel for revolution options. Pressing forwards to the reward entity. After the base
 * redraw it shows adIcon only for ad rewards and shows the amount as a negative percentage, so a
 * rewardAmount of 25 reads "-25%". Either extra is skipped when its object is unassigned.
 */
using UnityEngine;

public class RevolutionPanel : RewardPanel
{
    public Transform adIcon;

    public override void PressButton()
    {
        GetRewardEntity().PressPanelButton();
    }

    public override void UpdatePanel()
    {
        base.UpdatePanel();

        if(adIcon != null)
        {
            if (GetRewardEntity().IsAdReward())
            {
                adIcon.gameObject.SetActive(true);
            }
            else
            {
                adIcon.gameObject.SetActive(false);
            }
        }

        if (entityRewardAmount != null)
        {
            entityRewardAmount.text = "-" + ConvertNumberToNiceNumber(GetRewardEntity().rewardAmount) + "%";
        }
    }
}
