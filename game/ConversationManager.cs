using UnityEngine;

/// <summary>
/// Plays a building's cutscene: its lines, said by its cutscene character, one per press.
/// </summary>
public class ConversationManager : Manager
{
	private BuildingEntity conversationBuilding;
	private int lineNumber;

	public bool AreCutscenesSwitchedOn()
	{
		return GetSaveManager().GetSaveData("CutscenesOff") == 0;
	}

	public void ToggleCutscenes()
	{
		GetSaveManager().SaveData("CutscenesOff", AreCutscenesSwitchedOn() ? 1 : 0);
	}

	/// <summary>
	/// Plays the active building's cutscene when it has one to show and no tutorial is open.
	/// </summary>
	public void StartConversation()
	{
		if (!GetUIManager().isTutorialActive && GetActiveBuilding().ShouldPlayBuildingCutscene())
		{
			StartCutsceneConversation();
		}
	}

	public void StartCutsceneConversation()
	{
		conversationBuilding = GetActiveBuilding();
		lineNumber = 0;
		GetEntourageManager().MoveAllEntourage(false);
		GetUIManager().ShowCutsceneUI();
		GetUIManager().cutsceneUI.UpdatePanel();
	}

	public void StopConversation()
	{
		conversationBuilding = null;
	}

	public string GetCurrentLine()
	{
		return conversationBuilding.cutsceneLines[lineNumber];
	}

	public Entourage GetCurrentSpeaker()
	{
		return GetEntourageManager().FindEntourageByID(conversationBuilding.cutsceneEntourage);
	}

	/// <summary>
	/// Shows the next line; after the last the cutscene is saved as seen and the building returns.
	/// </summary>
	public void ProgressConversation()
	{
		lineNumber++;

		if (lineNumber < conversationBuilding.cutsceneLines.Length)
		{
			GetUIManager().cutsceneUI.UpdatePanel();
			return;
		}

		GetSaveManager().SaveData("Entity" + conversationBuilding.entityID + "CutsceneSeen", 1);
		StopConversation();
		GetEntourageManager().MoveAllEntourage(false);
		GetUIManager().MoveToGameEntity();
	}
}
