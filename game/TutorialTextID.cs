/// <summary>
/// Identifies tutorial texts; MainScene creates exactly one TutorialText per value.
/// </summary>
public enum TutorialTextID
{
	Unrest,
	Upgrade,
	Daily,
	Shop,
	Entourage,
	Revolution,
	Items,
	Quest,
	FastTravel,
	Combat
}
