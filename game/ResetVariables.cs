/*
 * Deletes every preference stored through P31Prefs, then loads the "Loading" scene.
 */
using UnityEngine;
using Prime31;
using UnityEngine.SceneManagement;

public class ResetVariables : GameClass
{
    public void PressButton()
    {
        P31Prefs.removeAll();
        SceneManager.LoadScene("Loading");
    }
}
