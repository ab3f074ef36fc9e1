/// <summary>
/// Order follows UIManager.specialTypeIcons.
/// </summary>
public enum SpecialType
{
	None,
	Halloween
}
