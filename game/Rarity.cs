/// <summary>
/// Order follows UIManager.itemPanels.
/// </summary>
public enum Rarity
{
	Common,
	Rare,
	Epic,
	Legendary
}
