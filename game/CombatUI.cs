/*
 * Shows the active combat encounter's name and health next to the army's damage, and starts a
 * fight on request.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The active combat encounter: the army's damage against the enemy's health.
/// </summary>
public class CombatUI : UIClass
{
    public Text enemyName;
    public Text enemyHealth;
    public Text armyDamage;

    public void UpdateCurrencies()
    {
        CombatEncounter combatEncounter = GetBuildingManager().GetActiveCombatEncounter();

        // With no unfinished encounter, the labels keep their old text.
        if(combatEncounter != null)
        {
            enemyName.text = combatEncounter.GetEntityName();
            enemyHealth.text = ConvertNumberToNiceNumber(combatEncounter.health);
            armyDamage.text = ConvertNumberToNiceNumber(combatEncounter.GetArmyDamage());
        }
    }

    public override void UpdatePanel()
    {
        UpdateCurrencies();
    }

    public void PressFight()
    {
        // Fight wins only when the army damage is at least the enemy health shown.
        GetBuildingManager().GetActiveCombatEncounter().Fight();
    }
}
