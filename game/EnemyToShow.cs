/// <summary>
/// Which enemy an entity shows; None is the default value.
/// </summary>
public enum EnemyToShow
{
	None,
	Orc
}
