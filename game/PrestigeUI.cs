/*
 * Shows the prestige screen: the domination conversion points, the domination percentage, and a
 * button layout that depends on the double-prestige currency. With none owned, the double button
 * is visible and the flee and back buttons sit further apart. Otherwise the double button hides,
 * two applied markers pulse constantly, and the other two buttons move inward.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrestigeUI : UIClass
{
    public Text prestigePointAmount;
    public Text dominationAmount;

    public RewardEntity doublePresitge;
    public RectTransform fleeButton;
    public RectTransform doubleButton;
    public RectTransform backButton;

    public UIAnimationPanel doubleApplied1;
    public UIAnimationPanel doubleApplied2;

    public void PressDoubleButton()
    {
        // Only forwards the press; the screen changes only when UpdatePanel runs again.
        doublePresitge.PressPanelButton();
    }

    public override void UpdatePanel()
    {
        prestigePointAmount.text = ConvertNumberToNiceNumber(GetCurrencyManager().GetDominiationConversion());
        // N1 keeps one decimal, so 12.34 shows as "12.3%".
        dominationAmount.text = GetBuildingManager().GetDominationAmount().ToString("N1") + "%";

        // Only an amount of exactly 0 counts as not applied; any other value selects the applied
        // layout.
        if(GetCurrencyManager().GetDoublePrestige().GetCurrencyAmount() == 0)
        {
            // The ±320 x-offsets leave room for the double button between them; ±160 is used when
            // it is hidden.
            fleeButton.anchoredPosition = new Vector2(-320, -250);
            backButton.anchoredPosition = new Vector2(320, -250);

            doubleButton.gameObject.SetActive(true);
            doubleApplied1.gameObject.SetActive(false);
            doubleApplied2.gameObject.SetActive(false);
        }
        else
        {
            fleeButton.anchoredPosition = new Vector2(-160, -250);
            backButton.anchoredPosition = new Vector2(160, -250);

            doubleButton.gameObject.SetActive(false);
            doubleApplied1.gameObject.SetActive(true);
            doubleApplied2.gameObject.SetActive(true);

            doubleApplied1.ConstantPulse(true);
            doubleApplied2.ConstantPulse(true);
        }
    }
}
