/*
 * Shows the conversation manager's current speaker and line; PressNext moves the conversation on,
 * and the back button leaves this screen open.
 */
using UnityEngine;
using UnityEngine.UI;

public class CutsceneUI : UIClass
{
    public Text speakerName;
    public Text lineText;

    public override void UpdatePanel()
    {
        Entourage speaker = GetConversationManager().GetCurrentSpeaker();

        if(speaker != null)
        {
            speakerName.text = speaker.GetEntityName();
        }
        else
        {
            // With no speaker the name is blanked, so the last speaker's name does not stay up.
            speakerName.text = "";
        }

        lineText.text = GetConversationManager().GetCurrentLine();
    }

    public override bool DoesBackButtonClosePanel()
    {
        return false;
    }

    public void PressNext()
    {
        GetConversationManager().ProgressConversation();
    }
}
