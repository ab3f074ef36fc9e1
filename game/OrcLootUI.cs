/*
 * Fills each raid prize panel from the wasteland reward at the same index, so wastelandRewards
 * needs at least raidPrizes.Length entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class OrcLootUI : UIClass
{
    public UIPanel[] raidPrizes;

    public WastelandRewards wasteLandReward;

    public override void UpdatePanel()
    {
        for (int i = 0; i < raidPrizes.Length; i++)
        {
            raidPrizes[i].BuildPanel(wasteLandReward.wastelandRewards[i]);
        }
    }
}
