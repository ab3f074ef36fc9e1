using UnityEngine;

/// <summary>
/// A unit type; each level adds its damage to the army.
/// </summary>
public class CombatEntity : GameEntity
{
	public double damage;
}
