/// <summary>
/// Kinds of quest; None is explicitly zero, the enum's default value.
/// </summary>
public enum QuestID
{
	None = 0,
	EarnGold,
	ReachBuilding,
	MaxBuilding,
	RaidNumber,
	LevelUpVillager
}
