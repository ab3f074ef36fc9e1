/*
 * Drives the options screen. Showing the main panel redraws the cutscene and swipe labels, the
 * music and sound buttons, the high-score text and the version string, and it sets which holder is
 * visible. Each button handler changes one setting in the manager that owns it, then reads that
 * setting back to redraw its label. The credits panel and the more-games panel are never shown
 * together; the creditsOpen flag decides which one is visible, and it starts false for each new
 * instance because it is not saved here.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using Tapjoy;
using System;

public class OptionsUI : UIClass
{
    public Transform moreGamesPanel;
    public Transform creditsPanel;

    public UIAnimationPanel buttonPanel;

    public GameButton soundButton;
    public GameButton musicButton;

    public Text cutsceneText;
    public Text swipesText;

    public Text optionsText;

    public Text highScore;

    public Transform iOSHolder;
    public Transform googleplayHolder;
    /// <summary>
    /// True shows credits and hides more-games; false does the opposite. Only UpdateCreditsPanel
    /// reads it.
    /// </summary>
    bool creditsOpen = false;

    public override void ShowMainPanel()
    {
        base.ShowMainPanel();

        UpdateCreditsPanel();
        UpdateCutsceneButton();
        UpdateSwipesButton();
        ToggleMusicAndSoundButtons();
        // The high-score currency amount is formatted through ConvertNumberToNiceNumber before
        // display.
        highScore.text = ConvertNumberToNiceNumber(GetCurrencyManager().GetHighScore().GetCurrencyAmount());

        optionsText.text = "Version " + GetGameManager().versionNumber;

        // iOSHolder is always hidden and googleplayHolder always shown, with no platform check.
        iOSHolder.gameObject.SetActive(false);
        googleplayHolder.gameObject.SetActive(true);
    }

    void UpdateCreditsPanel()
    {
        if(creditsOpen)
        {
            creditsPanel.gameObject.SetActive(true);
            moreGamesPanel.gameObject.SetActive(false);
        }
        else
        {
            creditsPanel.gameObject.SetActive(false);
            moreGamesPanel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Flips creditsOpen, applies it to both panels, then pulses buttonPanel as feedback.
    /// </summary>
    public void ChangeCredits()
    {
        if(creditsOpen)
        {
            creditsOpen = false;
        }
        else
        {
            creditsOpen = true;
        }

        UpdateCreditsPanel();
        buttonPanel.Pulse();
    }

    public void ChangeCutsceneOn()
    {
        // The flag lives in the conversation manager, so the label is re-read from it rather than
        // inverted here.
        GetConversationManager().ToggleCutscenes();
        UpdateCutsceneButton();
    }

    void UpdateCutsceneButton()
    {
        if(GetConversationManager().AreCutscenesSwitchedOn())
        {
            cutsceneText.text = "Cutscenes ON";
        }
        else
        {
            cutsceneText.text = "Cutscenes OFF";
        }
    }

    public void ChangeSwipesOn()
    {
        GetGameManager().ToggleSwipes();
        UpdateSwipesButton();
    }

    void UpdateSwipesButton()
    {
        if (GetGameManager().AreSwipesSwitchedOn())
        {
            swipesText.text = "Swipes ON";
        }
        else
        {
            swipesText.text = "Swipes OFF";
        }
    }

    /// <summary>
    /// Does nothing while mainPanel is inactive. The mapping is inverted: a button shows its
    /// toggled state when that audio is off and its untoggled state when it is on.
    /// </summary>
    public void ToggleMusicAndSoundButtons()
    {
        if (mainPanel.gameObject.activeSelf)
        {
            if (GetSoundManager().IsMusicOn())
            {
                musicButton.SetToUntoggledState();
            }
            else
            {
                musicButton.SetToToggledState();
            }

            if (GetSoundManager().IsSoundOn())
            {
                soundButton.SetToUntoggledState();
            }
            else
            {
                soundButton.SetToToggledState();
            }
        }
    }
}
