/// <summary>
/// Kinds of resource; None marks a cost that is free or a reward that grants nothing.
/// </summary>
public enum ResourceID
{
	None,
	Gold,
	Gems,
	Seasonal,
	Unrest,
	Prestige,
	DoublePrestige,
	GoldTapper
}
