/*
 * Shows the player's gold, gems, seasonal and unrest amounts, each shortened by
 * ConvertNumberToNiceNumber, with unrest set against the GameManager's maximum;
 * ShowRevolutionPanel shows or hides the revolution panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Currency bar; its revolution panel's button opens the unrest or revolution screen.
/// </summary>
public class CurrencyUI : UIClass
{
    public Text goldText;
    public Text gemsText;
    public Text seasonalText;
    public Text unrestText;
    public Transform revolutionPanel;

    public void ShowRevolutionPanel(bool state)
    {
        revolutionPanel.gameObject.SetActive(state);
    }

    public override void UpdatePanel()
    {
        goldText.text = ConvertNumberToNiceNumber(GetCurrencyManager().GetGold().GetCurrencyAmount());
        gemsText.text = ConvertNumberToNiceNumber(GetCurrencyManager().GetGems().GetCurrencyAmount());
        seasonalText.text = ConvertNumberToNiceNumber(GetCurrencyManager().GetSeasonal().GetCurrencyAmount());
        // Unrest reads as amount over maximum, so 150 out of 1500 shows as "150/1.5K".
        unrestText.text = ConvertNumberToNiceNumber(GetCurrencyManager().GetUnrest().GetCurrencyAmount()) + "/" + ConvertNumberToNiceNumber(GetGameManager().GetMaxUnrest());
    }
}
