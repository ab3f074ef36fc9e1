/*
 * Replaces the coin label's text with the given string.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinDisplayController : GameClass
{
    public Text coinText;

    public void AddNewText(string newText)
    {
        coinText.text = newText;
    }
}
