using UnityEngine;

/// <summary>
/// An upgrade whose purchase plays the empower fade.
/// </summary>
public class EmpowerEntity : GameEntity
{
	public override void PurchasedEntity(double amount)
	{
		base.PurchasedEntity(amount);
		GetUIManager().PlayerEmpowerObject();
	}
}
