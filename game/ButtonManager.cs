using UnityEngine;

/// <summary>
/// Pressed sprites paired by index with the unpressed ones.
/// </summary>
public class ButtonManager : GameClass
{
    public Sprite[] unpressedSprites;
    public Sprite[] pressedSprites;

    public Sprite GetButtonSprite(Sprite unpressedSprite)
    {
        for(int i = 0; i < unpressedSprites.Length; i++)
        {
            if(unpressedSprites[i] == unpressedSprite)
            {
                return pressedSprites[i];
            }
        }

        return unpressedSprite;
    }
}
