/*
 * Shows unrest against its maximum as text and as a bar filled by their ratio; for example, 30 of
 * 120 fills a quarter of the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnrestUI : UIClass
{
    public Text unrestText;
    public ProgressBar unrestBar;

    public override void UpdatePanel()
    {
        double unrest = GetCurrencyManager().GetUnrest().GetCurrencyAmount();
        double maxUnrest = GetGameManager().GetMaxUnrest();

        unrestText.text = ConvertNumberToNiceNumber(unrest) + "/" + ConvertNumberToNiceNumber(maxUnrest);
        unrestBar.UpdateProgressBar((float)(unrest / maxUnrest));
    }
}
