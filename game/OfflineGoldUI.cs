/*
 * Shows the gold earned while offline and offers a once-a-day double-gold reward, with a countdown
 * to the next day when it cannot be bought today.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Advertisements;

public class OfflineGoldUI : UIClass
{
    public Text desc;
    public Text offlineGold;

    public Button doubleGoldButton;

    public AdReward doubleGoldReward;

    public Text notAvailableText;

    public override void UpdatePanel()
    {
        offlineGold.text = ConvertNumberToNiceNumber(GetCurrencyManager().GetOfflineGoldAmount());

        // The revolution message needs both a revolution and exactly zero offline gold; any gold
        // earned keeps the normal message.
        if(InRevolution() & GetCurrencyManager().GetOfflineGoldAmount() == 0)
        {
            desc.text = "The people won't work during a revolution!";
        }
        else
        {
            desc.text = "The people kept working while you were offline!";
        }

        if(doubleGoldReward.CanBePurchasedToday())
        {
            doubleGoldButton.interactable = true;
            notAvailableText.text = "(Once a Day)";
        }
        else
        {
            doubleGoldButton.interactable = false;
            notAvailableText.text = "(" + ConvertIntToTime((int)GetGameManager().GetTimeTillNextDay(), false) + ")";
        }
    }

    public void PressDoubleGoldButton()
    {
        doubleGoldReward.PurchaseEntity();
    }
}
