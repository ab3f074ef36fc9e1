using UnityEngine;

/// <summary>
/// Visitor that crosses the active building now and then: shown for its walk, hidden when it
/// stops.
/// </summary>
public class EnemyOfTheState : Entourage
{
	public void OnStart()
	{
		holder.gameObject.SetActive(true);
	}

	public override void OnStop()
	{
		holder.gameObject.SetActive(false);
	}
}
