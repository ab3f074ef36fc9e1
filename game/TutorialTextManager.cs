using UnityEngine;

/// <summary>
/// Starts a screen's tutorial text the first time the screen opens and shows it until OK.
/// </summary>
public class TutorialTextManager : Manager
{
	public TutorialText[] tutorialTexts;

	private TutorialText activeTutorialText;

	public TutorialText GetActiveTutorialText()
	{
		return activeTutorialText;
	}

	public void ShowTutorial(TutorialTextID tutorialTextID)
	{
		for (int i = 0; i < tutorialTexts.Length; i++)
		{
			tutorialTexts[i].StartTutorial(tutorialTextID);

			if (tutorialTexts[i].id == tutorialTextID && tutorialTexts[i].IsTutorialStarted())
			{
				activeTutorialText = tutorialTexts[i];
				GetUIManager().ToggleTutorial(true);
				GetUIManager().tutorialUI.UpdatePanel();
			}
		}
	}

	public void PressTutorialButton()
	{
		activeTutorialText.ProgressTutorialText(activeTutorialText.id);
	}

	public void CompleteTutorial()
	{
		GetUIManager().ToggleTutorial(false);
	}
}
