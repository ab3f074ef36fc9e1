/*
 * Holds one running bonus total per BonusID in bonusValues, indexed by the enum's integer value,
 * so the array needs a slot for every value used. Recalculation zeroes the array and asks every
 * research holder to update its bonus values. UpdateBonusValue adds rather than sets, so skipping
 * the clear would double each total.
 */
using UnityEngine;

public class ResearchManager : Manager
{
    public double[] bonusValues;

    public ResearchHolder[] researchHolders;
    public ResearchHolder itemHolder;

    public override void ResetManager()
    {
        for(int i = 0; i < researchHolders.Length; i++)
        {
            researchHolders[i].ResetResearchHolder();
        }
        // Runs after the levels are cleared, so the totals reflect the zeroed research.
        UpdateAllBonusValues();
    }

    public override void InitializeManager()
    {
        // The base runs before the bonuses are rebuilt.
        base.InitializeManager();
        UpdateAllBonusValues();
    }

    public void ClearBonusValues()
    {
        for(int i = 0; i < bonusValues.Length; i++)
        {
            bonusValues[i] = 0;
        }
    }

    public void UpdateAllBonusValues()
    {
        ClearBonusValues();
        for(int i = 0; i < researchHolders.Length; i++)
        {
            researchHolders[i].UpdateBonusValues();
        }
    }

    public double GetBonusAmount(BonusID bonusID)
    {
        return bonusValues[(int)bonusID];
    }

    public void UpdateBonusValue(BonusID bonusID, double value)
    {
        bonusValues[(int)bonusID] += value;
    }

    public override void CheckForAchievements()
    {
        base.CheckForAchievements();

        // Reports the item UI's unlocked and maxed item counts to two achievements on each check.
        GetAchievementManager().IncreaseAchievementValue(EntityID.AchievementItemCollector, GetUIManager().itemUI.GetNumberOfUnlockedItems());
        GetAchievementManager().IncreaseAchievementValue(EntityID.AchievementMaxItem, GetUIManager().itemUI.GetNumberOfMaxItems());
    }
}
