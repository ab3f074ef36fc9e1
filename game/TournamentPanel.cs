/*
 * One row of the tournament table. panelNumber is a place, while newPosition is the participant in
 * that place. The icon and score follow the participant; the place text, rewards and promotion
 * text follow the row.
 */
using UnityEngine;
using UnityEngine.UI;

public class TournamentPanel : GameClass {
    


      // Unity stuff
      public Image icon;
      public Text positionText;
      public Text scoreText;
   public Text rankUpText;
      public RewardPackPanel rewardPackPanel;
   public GameObject arrows;
   public double oldScore;
   public UIAnimationPanel animationPanel;

   public void UpdatePanel (int panelNumber, int newPosition)
   {

      icon.sprite = GetTournamentManager().GetTournamentSprite(newPosition);
      double newScore = GetTournamentManager().GetTournamentScore(newPosition);
      // Pulses when the whole-number score changes, as from 10.9 to 11.2 but not from 10.4 to
      // 10.9. Because oldScore belongs to the row, a different participant moving into the row
      // also pulses it.
      if ((int) oldScore != (int) newScore)
      {
         animationPanel.Pulse();
      }

      oldScore = newScore;
      positionText.text = GetTournamentManager().GetTournamentPositionText(panelNumber);
      rewardPackPanel.SetRewards(GetTournamentManager().GetRewardPack(panelNumber));
      rankUpText.text = GetTournamentManager().GetUpdateRankText(panelNumber, false);

      if (newPosition == 4)
      {
         // The player's row gets an asterisk when their tournament score exceeds the collected
         // score.
         if (oldScore > GetCurrencyManager().GetScore().GetCurrencyAmount())
         {
            scoreText.text = ConvertNumberToNiceNumber(oldScore) + "*";
         }
         else
         {
            scoreText.text = ConvertNumberToNiceNumber(oldScore);
         }
         arrows.gameObject.SetActive(true);
      }
      else 
      {
         scoreText.text = ConvertNumberToNiceNumber(oldScore);
         arrows.gameObject.SetActive(false);
      }

   }
   
}
