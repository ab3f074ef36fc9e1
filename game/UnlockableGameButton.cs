using UnityEngine;

/// <summary>
/// Shown only once its lock requirement is unlocked; without one it is always shown.
/// </summary>
public class UnlockableGameButton : GameButton
{
    public ExtraLockRequirements lockRequirement;

    public void CheckUnlocked()
    {
        if(lockRequirement == null || lockRequirement.IsUnlocked())
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
