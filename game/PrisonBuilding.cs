/*
 * A research building that, on each entity update, shows only the prisoner objects whose lock
 * requirements are met and hides the rest, then runs the base update. It always reports itself as
 * questable.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrisonBuilding : ResearchBuilding
{
    public  ExtraLockRequirements[] prisoners;

    public override void UpdateEntity()
    {
        for (int i = 0; i < prisoners.Length; i++)
        {
            if (prisoners[i].IsUnlocked())
            {
                prisoners[i].gameObject.SetActive(true);
            }
            else
            {
                prisoners[i].gameObject.SetActive(false);
            }
        }
        base.UpdateEntity();
    }

    public override bool IsQuestable()
    {
        return true;
    }
}
