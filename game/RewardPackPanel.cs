/*
 * Fills its reward panels from a reward pack by position, showing a panel only where the pack has
 * a reward.
 */
using UnityEngine;

public class RewardPackPanel : GameClass
{
    public RewardPanel[] rewardPanels;

    public void SetRewards(RewardPack rewardPack)
    {
        for(int i = 0; i < rewardPanels.Length; i++)
        {
            RewardEntity rewardEntity = rewardPack.GetRewardEntityByNumber(i);

            // A null entry hides its panel, so a pack with two rewards and four panels shows only
            // the first two.
            if(rewardEntity != null)
            {
                rewardPanels[i].gameObject.SetActive(true);
                rewardPanels[i].BuildPanel(rewardEntity);
            }
            else
            {
                rewardPanels[i].gameObject.SetActive(false);
            }
        }
    }
}
