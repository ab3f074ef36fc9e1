using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shown over the other screens by UIManager.ToggleTutorial, so it is not one of UIManager.allUI.
/// </summary>
public class TutorialUI : UIClass
{
    public Text tutorialText;

    public override void UpdatePanel()
    {
        tutorialText.text = GetTutorialTextManager().GetActiveTutorialText().GetTutorialText();
    }

    public void PressOK()
    {
        GetTutorialTextManager().PressTutorialButton();
    }
}
