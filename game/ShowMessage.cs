/// <summary>
/// Message kinds a TutorialText can hold; MainScene's Tutorial defaults to None.
/// </summary>
public enum ShowMessage
{
	None,
	Weavers,
	Recruiters,
	Combat,
	Inn
}
