using UnityEngine;

/// <summary>
/// One panel per character; the scene sets each panel's activeEntity to its character and wires
/// its button to PressCharacter with the panel's index.
/// </summary>
public class EntourageUI : UIClass
{
    public UIPanel[] characterPanels;

    public void UpdateCurrencies()
    {
        for(int i = 0; i < characterPanels.Length; i++)
        {
            characterPanels[i].UpdatePanel();
        }
    }

    public override void UpdatePanel()
    {
        UpdateCurrencies();
    }

    public void PressCharacter(int number)
    {
        GetUIManager().ShowEntourageCharacterUI((Entourage)characterPanels[number].GetActiveEntity());
    }
}
