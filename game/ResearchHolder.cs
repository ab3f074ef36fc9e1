/*
 * Groups research entities so they can be reset, reapplied and summed together. Reset sets every
 * level to 0, but only when clearOnReset is set. GetResearchValue adds up the bonus amounts of the
 * entries whose bonusID matches and returns 0 when none match.
 */
using UnityEngine;

public class ResearchHolder : GameClass
{
    public ResearchEntity[] research;
    public bool clearOnReset;

    public bool GetClearOnReset()
    {
        return clearOnReset;
    }

    public void ResetResearchHolder()
    {
        if(GetClearOnReset())
        {
            for(int i = 0; i < research.Length; i++)
            {
                research[i].SetLevel(0);
            }
        }
    }

    public void UpdateBonusValues()
    {
        for(int i = 0; i < research.Length; i++)
        {
            research[i].UpdateBonusValues();
        }
    }

    public ResearchEntity GetResearchEntityByPosition(int position)
    {
        // Positions past the end return null instead of throwing.
        if(position >= research.Length)
        {
            return null;
        }

        return research[position];
    }

    public double GetResearchValue(BonusID bonusID)
    {
        double returnValue = 0;

        for (int i = 0; i < research.Length; i++)
        {
            if (research[i].bonusID == bonusID)
            {
                returnValue += research[i].GetBonusAmount();
            }
        }

        return returnValue;
    }
}
