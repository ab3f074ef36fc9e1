/*
 * A confirm screen driven by an entity and a ConfirmUIID. SetActiveEntity chooses between the
 * confirm panel and the not-enough-currency panel and writes the message. PressYes then runs the
 * action for the same id. Both read the two fields set there, so SetActiveEntity must be called
 * before either button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asks to confirm an action; an entity that can't be afforded shows the not-enough panel instead.
/// </summary>
public class ConfirmUI : UIClass
{
    public Transform confirmPanel;
    public Text confirmName;
    public Text confirmDesc;
    public NotEnoughCurrencyPanel notEnoughCurrencyPanel;

    GameEntity activeEntity;
    ConfirmUIID confirmID;

    public void SetActiveEntity(GameEntity newEntity, ConfirmUIID newConfirmID)
    {
        activeEntity = newEntity;
        confirmID = newConfirmID;

        // A null entity skips the affordability check and shows the confirm panel; the revolution
        // message is the only one that reads no entity.
        if(activeEntity != null && !activeEntity.CanAfford())
        {
            confirmPanel.gameObject.SetActive(false);
            notEnoughCurrencyPanel.gameObject.SetActive(true);
            notEnoughCurrencyPanel.BuildPanel(activeEntity);
        }
        else
        {
            notEnoughCurrencyPanel.gameObject.SetActive(false);
            confirmPanel.gameObject.SetActive(true);
            SetMessage();
        }
    }

    void SetMessage()
    {
        switch(confirmID)
        {
            case ConfirmUIID.EnterRevolution:
                confirmName.text = "Revolution!";
                confirmDesc.text = "The people have risen up. Face the revolution?";
            break;

            case ConfirmUIID.EnterTournament:
                confirmName.text = activeEntity.GetEntityName();
                confirmDesc.text = "Enter the " + activeEntity.GetEntityName() + "?";
            break;

            case ConfirmUIID.ExitTournament:
                confirmName.text = activeEntity.GetEntityName();
                confirmDesc.text = "The " + activeEntity.GetEntityName() + " is over. Collect your reward?";
            break;

            case ConfirmUIID.IAPPurchase:
                confirmName.text = activeEntity.GetEntityName();
                confirmDesc.text = "Thank you for your purchase!";
            break;

            case ConfirmUIID.UpgradeEntity:
                confirmName.text = activeEntity.GetEntityName();
                // The currency name comes from FindResourceName, which gives an empty string for a
                // resource it does not hold.
                confirmDesc.text = "Upgrade for " + activeEntity.GetCostString() + " " + GetCurrencyManager().FindResourceName(activeEntity.GetCostType()) + "?";
            break;
        }
    }

    public void PressYes()
    {
        switch(confirmID)
        {
            case ConfirmUIID.EnterRevolution:
                GetGameManager().EnterRevolution();
            break;

            case ConfirmUIID.EnterTournament:
                GetTournamentManager().StartNewTournament();
            break;

            case ConfirmUIID.ExitTournament:
                GetTournamentManager().CompleteTournament();
            break;

            case ConfirmUIID.IAPPurchase:
                // A purchase thank-you only needs closing.
                GetUIManager().PressReturnButton();
            break;

            case ConfirmUIID.UpgradeEntity:
                // The screen returns to the game entity whether or not the purchase went through.
                activeEntity.PurchaseEntity();
                GetUIManager().MoveToGameEntity();
            break;
        }
    }

    public void PressNo()
    {
        // No just goes back, with no action for any id.
        GetUIManager().PressReturnButton();
    }
}
