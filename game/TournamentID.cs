/// <summary>
/// Tournament tiers; MainScene multiplies prize gems by this number, so Silver doubles Bronze.
/// </summary>
public enum TournamentID
{
	None = 0,
	Bronze = 1,
	Silver = 2
}
