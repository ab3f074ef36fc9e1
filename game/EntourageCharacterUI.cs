/*
 * Shows one character's name, description, bonus, icon and listed skins. SetActiveEntourage must
 * run before UpdatePanel, which reads that character. UpdatePanel rebuilds the skin list each
 * time, so PressSkin indexes the same filtered list the panels were built from.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One character: name, long description, bonus and the skins shown in the list; a skin panel's
/// button calls PressSkin with its index.
/// </summary>
public class EntourageCharacterUI : UIClass
{
    public Text entourageName;
    public Text entourageDesc;
    public Text entourageBonus;
    public Image entourageIcon;
    public UIPanel[] skinPanels;

    Entourage activeEntourage;
    List<EntourageSkin> skins = new List<EntourageSkin>();

    public void SetActiveEntourage(Entourage newEntourage)
    {
        activeEntourage = newEntourage;
    }

    public override void UpdatePanel()
    {
        entourageName.text = activeEntourage.GetEntityName();
        entourageDesc.text = activeEntourage.GetLongDesc();
        entourageBonus.text = activeEntourage.GetEntourageTotalString();
        entourageIcon.sprite = activeEntourage.GetEntityIcon();

        skins.Clear();
        for(int i = 0; i < activeEntourage.entourageSkins.research.Length; i++)
        {
            // Each entry of the character's skin holder is cast to EntourageSkin, so the holder
            // must hold only skins.
            EntourageSkin skin = (EntourageSkin)activeEntourage.entourageSkins.research[i];

            if(skin.showInList)
            {
                skins.Add(skin);
            }
        }

        // Panels match listed skins by index: with 3 listed skins and 5 panels, panels 0 to 2 are
        // built and 3 and 4 hidden.
        for(int i = 0; i < skinPanels.Length; i++)
        {
            if(i < skins.Count)
            {
                skinPanels[i].gameObject.SetActive(true);
                skinPanels[i].BuildPanel(skins[i]);
            }
            else
            {
                skinPanels[i].gameObject.SetActive(false);
            }
        }
    }

    public void PressSkin(int number)
    {
        // number must be below the count of listed skins from the last UpdatePanel.
        skins[number].PressSkinButton();
    }
}
