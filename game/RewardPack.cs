/*
 * Holds a fixed set of reward entities. GiveRewards purchases each one in array order, and a
 * lookup past the end returns null.
 */
using UnityEngine;

public class RewardPack : GameClass
{
    public RewardEntity[] rewards;

    public RewardEntity GetRewardEntityByNumber(int number)
    {
        if (number < rewards.Length)
        {
            return rewards[number];
        }
        return null;
    }

    public void GiveRewards()
    {
        for(int i = 0; i < rewards.Length; i++)
        {
            rewards[i].PurchaseEntity();
        }
    }
}
