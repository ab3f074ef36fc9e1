/*
 * Builds the list of revolution entities for the scroll holder and shows the domination conversion
 * value. An entity is listed when it can be afforded, except that ad2 is listed only while ad1
 * cannot be afforded. RevolutionSurpress is listed even when it cannot be afforded. The list keeps
 * the order of the game manager's revolutionEntities.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RevolutionUI : UIClass
{
    public UIScrollHolder scrollHolder;
    public Text revolutionText;

    public GameEntity ad1;
    public GameEntity ad2;
    public GameEntity ad3;

    /// <summary>
    /// UpdateRevolutionEntities only appends, so the list must be cleared before each refill, as
    /// UpdatePanel does.
    /// </summary>
    List<GameEntity> gameEntities = new List<GameEntity>();

    public override void Initialize()
    {
        base.Initialize();

        UpdateRevolutionEntities();
        scrollHolder.Inititalize(gameEntities);
    }

    public override void UpdatePanel()
    {
        gameEntities.Clear();
        revolutionText.text = ConvertNumberToNiceNumber(GetCurrencyManager().GetDominiationConversion());

        UpdateRevolutionEntities();
        scrollHolder.SetGameEntities(gameEntities, true);
    }

    public void UpdateRevolutionEntities()
    {
        for (int i = 0; i < GetGameManager().revolutionEntities.Length; i++)
        {
            if (GetGameManager().revolutionEntities[i].CanAfford())
            {
                // ad2 is compared by entity ID, while ad1 is checked directly for affordability.
                if(GetGameManager().revolutionEntities[i].entityID == ad2.entityID)
                {
                    if (!ad1.CanAfford())
                    {
                        gameEntities.Add(GetGameManager().revolutionEntities[i]);
                    }
                }
                else
                {
                    gameEntities.Add(GetGameManager().revolutionEntities[i]);
                }
            }
            else if(GetGameManager().revolutionEntities[i].entityID == EntityID.RevolutionSurpress)
            {
                gameEntities.Add(GetGameManager().revolutionEntities[i]);
            }
        }
    }
}
