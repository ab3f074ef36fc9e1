/*
 * Opens the URL held in linkString through Application.OpenURL when its button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenLink : MonoBehaviour {

    public string linkString;

    public void PressButton()
    {
        Application.OpenURL(linkString);
    }
}
