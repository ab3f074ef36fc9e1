using UnityEngine;

/// <summary>
/// Research found in chests, ranked by rarity.
/// </summary>
public class ItemEntity : ResearchEntity
{
	public Rarity rarity;

	public Rarity GetRarity()
	{
		return rarity;
	}
}
