/// <summary>
/// Selects which message ConfirmUI shows and what its yes button does.
/// </summary>
public enum ConfirmUIID
{
	EnterRevolution,
	EnterTournament,
	ExitTournament,
	IAPPurchase,
	UpgradeEntity
}
