/*
 * RebuildPanel sets the stake and clears the result; PressGamble then checks the gold and either
 * adds or removes the stake.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stakes the given base amount of gold: half the time it is won, else lost.
/// </summary>
public class GambleUI : UIClass
{
    public Text stakeText;
    public Text resultText;

    double stake;

    public void RebuildPanel(double baseAmount)
    {
        stake = baseAmount;
        stakeText.text = ConvertNumberToNiceNumber(stake);
        resultText.text = "";
    }

    public void PressGamble()
    {
        Currency gold = GetCurrencyManager().GetGold();

        // Needing the whole stake keeps gold from going below zero on a loss; with 100 gold a
        // stake of 150 is refused.
        if(gold.GetCurrencyAmount() >= stake)
        {
            // The integer Random.Range leaves out its maximum, so this yields 0 or 1 with even
            // odds.
            if(Random.Range(0, 2) == 0)
            {
                gold.AddCurrencyAmount(stake);
                resultText.text = "You won " + ConvertNumberToNiceNumber(stake) + " Gold!";
            }
            else
            {
                gold.AddCurrencyAmount(-stake);
                resultText.text = "You lost " + ConvertNumberToNiceNumber(stake) + " Gold.";
            }
        }
        else
        {
            resultText.text = "Not enough Gold.";
        }
    }
}
