/*
 * Refreshes a shop panel for one IAP item. A non-consumable that is already unlocked shows an
 * already-bought marker with the cost and promotional text hidden; the reward amount and icon come
 * from the item's first reward. The main button is enabled first and disabled again at the end
 * while the IAP manager reports a purchase or restore in progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPPanel : UIPanel
{
    public Text promotionalText;
    public Transform alreadyBought;
    public Button mainButton;

    public IAPItem GetIAPItem()
    {
        // Throws an InvalidCastException if the active entity is not an IAPItem.
        return (IAPItem)this.GetActiveEntity();
    }

    public override void UpdatePanel()
    {
        base.UpdatePanel();

        if(mainButton != null)
        {
            mainButton.interactable = true;

        }

        if(alreadyBought != null)
        {
            if(GetIAPItem() != null)
            {
                if(!GetIAPItem().consumable)
                {
                    if(GetIAPItem().AlreadyUnlocked())
                    {
                        promotionalText.gameObject.SetActive(false);
                        alreadyBought.gameObject.SetActive(true);
                        entityCost.gameObject.SetActive(false);
                        mainButton.interactable = false;
                    }
                    else
                    {
                        promotionalText.gameObject.SetActive(true);
                        alreadyBought.gameObject.SetActive(false);
                        entityCost.gameObject.SetActive(true);
                        mainButton.interactable = true;
                    }
                }
                else if(alreadyBought != null)
                {
                    alreadyBought.gameObject.SetActive(false);
                }
            }
            else if(alreadyBought != null)
            {
                alreadyBought.gameObject.SetActive(false);
            }
        }

        // Reads the first reward, so the item needs a non-empty rewards array.
        if(entityRewardAmount != null)
        {
            entityRewardAmount.text = ConvertNumberToNiceNumber(GetIAPItem().GetFirstRewardEntity().GetRewardAmount());
        }

        if(entityRewardIcon != null)
        {
            entityRewardIcon.sprite = GetResourceIcon(GetIAPItem().GetFirstRewardEntity().GetRewardType());
        }

        if(promotionalText != null)
        {
            promotionalText.text = GetIAPItem().promotionalText;
        }

        // This check comes last so it overrides the enabling done above.
        if(GetIAPManager().IsPurchasingOrRestoring())
        {
            if(mainButton != null)
            {
                mainButton.interactable = false;
            }
        }
    }
}
