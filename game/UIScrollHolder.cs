/*
 * Lays out one panel per entity in a horizontal row under holder. It clones template only when the
 * list outgrows the panels made so far, so each panel is created once and rebuilt with BuildPanel
 * on every call. FindPanelByEntityID looks only at active panels and moves scrollRect to the one
 * it finds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of panels copied from the template, one per entity; panels left over when the list
/// shrinks are hidden and reused later.
/// </summary>
public class UIScrollHolder : GameClass
{
    public UIPanel template;
    public Transform holder;
    public ScrollRect scrollRect;

    List<UIPanel> panels = new List<UIPanel>();

    public void Inititalize(List<GameEntity> newGameEntities)
    {
        SetGameEntities(newGameEntities, true);
    }

    public void SetGameEntities(List<GameEntity> newGameEntities, bool resetPosition)
    {
        // Runs zero times when enough panels already exist. panels.Count grows inside the loop, so
        // each new panel takes the next index.
        while(panels.Count < newGameEntities.Count)
        {
            UIPanel newPanel = Instantiate(template);
            newPanel.name = template.name + panels.Count;
            newPanel.transform.SetParent(holder);
            newPanel.SetPanelNumber(panels.Count);
            // Each clone sits at its index times the panel spacing. With MainScene's spacing of
            // 250, the fourth panel (index 3) is at x 750.
            newPanel.GetRectTransform().anchoredPosition = new Vector2(panels.Count * newPanel.GetDistanceBetweenPanels(), 0);
            panels.Add(newPanel);
        }

        for(int i = 0; i < panels.Count; i++)
        {
            if(i < newGameEntities.Count)
            {
                panels[i].gameObject.SetActive(true);
                panels[i].BuildPanel(newGameEntities[i]);
            }
            else
            {
                panels[i].gameObject.SetActive(false);
            }
        }

        if(resetPosition)
        {
            scrollRect.horizontalNormalizedPosition = 0;
        }
    }

    /// <summary>
    /// Scrolls to the shown panel of that entity.
    /// </summary>
    public UIPanel FindPanelByEntityID(int entityID)
    {
        for(int i = 0; i < panels.Count; i++)
        {
            if(panels[i].gameObject.activeSelf && (int)panels[i].GetActiveEntity().GetEntityID() == entityID)
            {
                scrollRect.horizontalNormalizedPosition = (float)i / panels.Count;
                return panels[i];
            }
        }

        return null;
    }
}
