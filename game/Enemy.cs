using UnityEngine;

/// <summary>
/// An enemy that stands at the building whose encounter shows it. When its encounter is done it
/// walks off and is hidden once it stops.
/// </summary>
public class Enemy : Entourage
{
	public EnemyToShow enemyToShow;
	public bool hideInstantly;

	private bool leaving;

	public bool IsLeaving()
	{
		return leaving;
	}

	public void Hide()
	{
		leaving = true;
	}

	public override void OnStop()
	{
		if (leaving)
		{
			leaving = false;
			holder.gameObject.SetActive(false);
		}
	}
}
