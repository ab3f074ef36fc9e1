using UnityEngine;

/// <summary>
/// Unlocked once its required entity is; with none required it is always unlocked.
/// </summary>
public class ExtraLockRequirements : GameClass
{
	public GameEntity requiredEntity;

	public bool IsUnlocked()
	{
		if (requiredEntity == null)
		{
			return true;
		}
		return requiredEntity.IsUnlocked();
	}
}
