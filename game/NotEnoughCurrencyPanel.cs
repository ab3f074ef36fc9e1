/*
 * Tells the player they cannot afford the active entity, naming its cost currency, the amount
 * needed and the amount owned. When that currency allows opening a shop and extraLockRequirement
 * is unlocked, the panel shows Get More and No buttons and the Yes button opens more of that
 * currency. Otherwise a single centered Continue button only returns to the previous screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotEnoughCurrencyPanel : UIPanel
{
    public RectTransform yesButtonAnchor;
    public Text yestButtonText;
    public RectTransform noButtonAnchor;
    public RectTransform continueButtonAnchor;

    public ExtraLockRequirements extraLockRequirement;

    public void GetMoreCurrency()
    {
        // Same condition as the layout test in SetDesc, so the Yes button's action matches its
        // label.
        if(GetCurrencyManager().FindCurrencyByID(GetActiveEntity().GetCostType()).openShopIfNotEnough)
        {
            if(extraLockRequirement.IsUnlocked())
            {
                GetCurrencyManager().FindCurrencyByID(GetActiveEntity().GetCostType()).GetMoreCurrency();
            }
            else
            {
                GetUIManager().PressReturnButton();
            }
        }
        else
        {
            GetUIManager().PressReturnButton();
        }
    }

    public override void SetCostIcon()
    {
        if(costIcon != null)
        {
            costIcon.sprite = GetCurrencyManager().FindResourceIcon(GetActiveEntity().GetCostType());
        }
    }

    public override void SetName()
    {
        if(entityName != null)
        {
            entityName.text = "Not enough " + GetCurrencyManager().FindResourceName(GetActiveEntity().GetCostType());
        }
    }

    public override void SetDesc()
    {
        if(entityDesc != null)
        {
            string neededCurrency = "Not enough " + GetCurrencyManager().FindResourceName(GetActiveEntity().GetCostType()) + ". You need " + ConvertNumberToNiceNumber(GetActiveEntity().GetCostAmount());

            double currencyOwned = GetCurrencyManager().FindCurrencyByID(GetActiveEntity().GetCostType()).GetCurrencyAmount();

            // Zero or a negative amount owned gives the "don't have any" wording.
            if(currencyOwned > 0)
            {
                neededCurrency = neededCurrency + " but you only have " + ConvertNumberToNiceNumber(currencyOwned) + ".";
            }
            else
            {
                neededCurrency = neededCurrency + " but you don't have any.";
            }

            entityDesc.text = neededCurrency;

            continueButtonAnchor.gameObject.SetActive(false);

            // The non-short-circuit & evaluates both sides, giving the same result as && for these
            // bools.
            if(GetCurrencyManager().FindCurrencyByID(GetActiveEntity().GetCostType()).openShopIfNotEnough == true & extraLockRequirement.IsUnlocked() == true)
            {
                // Normal Layout
                yesButtonAnchor.gameObject.SetActive(true);
                // Shifted left of center; the Continue layout below centers it at x 0.
                yesButtonAnchor.anchoredPosition = new Vector2(-180, -275);
                noButtonAnchor.gameObject.SetActive(true);
                yestButtonText.text = "Get More";
            }
            else
            {
                // Initial Layout
                yesButtonAnchor.gameObject.SetActive(true);
                yesButtonAnchor.anchoredPosition = new Vector2(0, -275);
                noButtonAnchor.gameObject.SetActive(false);
                yestButtonText.text = "Continue";
            }
        }
    }
}
