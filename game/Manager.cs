/// <summary>
/// Base of the managers; the GameManager calls these hooks in turn.
/// </summary>
public class Manager : GameClass
{
	public virtual void InitializeManager()
	{
	}

	public virtual void ResetManager()
	{
	}

	public virtual void ActionPerSecond()
	{
	}

	public virtual void CheckForAchievements()
	{
	}

	public virtual void SetOfflineTime(double seconds)
	{
	}
}
