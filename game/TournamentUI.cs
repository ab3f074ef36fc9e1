/*
 * Tournament screen showing the active tier's name and description, the remaining time, and one
 * row per place filled from the sorted standings. Showing or hiding the main panel always closes
 * the info panel, and the info panel swaps places with the main one. When the time is found at
 * zero, it asks to end the tournament.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class TournamentUI : UIClass 
{
	
	// for tournaments panel;
	public TournamentPanel [] tournamentPanels;
	public Text tournamentName;
	public Text tournamentDesc;
   public Text tournamentTime;
   public Transform asterixExplanation;
   public Transform infoPanel;
   
   public void OpenInfoPanel () 
   {
      mainPanel.gameObject.SetActive(false);
      infoPanel.gameObject.SetActive(true);
   }

   public void CloseInfoPanel ()
   {
      mainPanel.gameObject.SetActive(true);
      infoPanel.gameObject.SetActive(false);
   }
	
   public void UpdateCurrency ()
   {
      // Truncation shows anything under one second as 0, but PressCompleteTournament still checks
      // the real remaining time before confirming.
      int tourneySeconds = (int) GetCurrencyManager().GetTournamentTime().GetCurrencyAmount();
      tournamentTime.text = ConvertIntToTime(tourneySeconds, false);
      // catches rare times where the system misses this during idle
      if (tourneySeconds <= 0 && mainPanel.gameObject.activeSelf)
      {
         GetTournamentManager().PressCompleteTournament();
      }
   }


   public override void HideMainPanel ()
   {
      infoPanel.gameObject.SetActive(false);
      base.HideMainPanel();
   }

   public override void ShowMainPanel () 
   {
      infoPanel.gameObject.SetActive(false);
      base.ShowMainPanel();
   }
	
	public override void UpdatePanel ()
	{
		// set entity stuff here first
		tournamentName.text = GetTournamentManager().GetActiveTournament().GetEntityName();
		tournamentDesc.text = GetTournamentManager().GetActiveTournament().GetEntityDesc();
      UpdateCurrency();

      // positions holds one participant per place, so there can be at most five rows.
      List<int> positions = GetTournamentManager().GetTournamentPositions();
      for (int i = 0; i < tournamentPanels.Length; i ++) 
      {
         // what position is this token in
         tournamentPanels[i].UpdatePanel(i,positions[i]);
      }

      // Uses the same comparison as the player's row asterisk, so the explanation appears only
      // alongside that asterisk.
      if (GetCurrencyManager().GetTournamentScore(4).GetCurrencyAmount() > GetCurrencyManager().GetScore().GetCurrencyAmount())
      {
         asterixExplanation.gameObject.SetActive(true);
      }
      else
      {
         asterixExplanation.gameObject.SetActive(false);
      }
	}
}
