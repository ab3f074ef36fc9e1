/*
 * Reads and writes one amount as a saved double under Currency plus its save string; adding reads
 * the stored value and writes back the sum.
 */
using UnityEngine;

/// <summary>
/// One amount kept under its own save key.
/// </summary>
public class Currency : GameClass
{
	public ResourceID resourceID;
	public string currencyName;
	public Sprite icon;
	public bool openShopIfNotEnough;
	public int shopPage;
	public string saveString;

	public double GetCurrencyAmount()
	{
		return GetSaveManager().GetSaveDataDouble("Currency" + saveString);
	}

	public void SetCurrencyAmount(double amount)
	{
		GetSaveManager().SaveDataDouble("Currency" + saveString, amount);
	}

	public void AddCurrencyAmount(double amount)
	{
		SetCurrencyAmount(GetCurrencyAmount() + amount);
	}

	public void GetMoreCurrency()
	{
		// Opens the shop at this currency's shop page.
		GetUIManager().ShowShopUI(shopPage);
	}
}
