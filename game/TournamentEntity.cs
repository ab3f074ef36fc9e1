/*
 * Defines one tier of the tournament: its length, the neighbouring tiers for promotion and
 * demotion, rival icons, starting scores and a reward pack per place. Starting a tournament
 * shuffles the rivals' icons and starting scores, zeroes the player and sets the remaining time.
 * Rivals use score slots 0 to 3 and the player uses slot 4. Each rival slot has a fixed multiplier
 * that scales both its random live gains and its offline gains, so slot 3 climbs fastest.
 */
using UnityEngine;
using System.Collections.Generic;

public class TournamentEntity : GameEntity {

      // Variables
      public double tournamentTime;
      
      // Tournament style
      public TournamentEntity previousTournament;
      public TournamentEntity nextTournament;
      public TournamentID tournamentID;
      
      // Icons
      public Sprite[] tournamentIcons;
      
      // scores
      public double[] initialScores;
      
      // constants
      private const double tournament1Modifier = 0.500;
      private const double tournament2Modifier = 0.600;
      private const double tournament3Modifier = 0.750;
      private const double tournament4Modifier = 1.00;
      private const double baseAmountPerSec = 1.50;

      // reward packs
      public RewardPack [] rewardPacks;


      /// <summary>
      /// Offline gain is seconds × 1.5 × slot multiplier, so 600 seconds adds 900 points to slot 3
      /// and 450 to slot 0.
      /// </summary>
      public void AdjustScoresForOffline (double offlineAmount, int number)
      {
         GetCurrencyManager().GetTournamentScore(number).AddCurrencyAmount(offlineAmount * baseAmountPerSec * GetKingModifier(number));
      }

      public bool CanRankUp () 
      {
         if (nextTournament != null)
         {
            return true;
         }
         return false;
      }

      public bool CanRankDown ()
      {
         if (previousTournament != null)
         {
            return true;
         }
         return false;
      }

      // what happens when a new tourney starts?
      public void StartNewTournament () 
      {
         SetIcons();
         SetInitialScores();
         SetTournamentTime();
         GetUIManager().ShowTournamentUI();
      }

      /// <summary>
      /// number is the finishing place, 0 for first, so the array needs an entry for every place
      /// that is queried.
      /// </summary>
      public RewardPack GetRewardPackByNumber (int number) 
      {
         return rewardPacks[number];
      }



      // set initial time
      public void SetTournamentTime () 
      {
         GetCurrencyManager().GetTournamentTime().SetCurrencyAmount(tournamentTime);
      }

      public void SetInitialScores () 
      {
         // intialize two lists, one empty to be added to, and one preppopulaed
         List<double> initialScoreList = new List<double>();
         List<double> randomisedScores = new List<double>();
         
         // populate the initial list
         for (int i = 0; i < initialScores.Length; i ++)
         {
            initialScoreList.Add(initialScores[i]);
         }
         
         // move one random initial score to the randomised one
         while (initialScoreList.Count > 0)
         {
            // choose random
            int randomIndex = Random.Range(0, initialScoreList.Count);
            double initialScore = initialScoreList[randomIndex];
            // move value over
            randomisedScores.Add(initialScore);
            // remoe original value
            initialScoreList.RemoveAt(randomIndex);
         }
         
         // set score values from randomised ones
         for (int i = 0; i < randomisedScores.Count; i ++)
         {
            // Rival slots take the shuffled values in order; afterwards the player's slot 4 is
            // zeroed, along with the separate collected score that the UI compares it against.
            GetCurrencyManager().GetTournamentScore(i).SetCurrencyAmount(randomisedScores[i]);
         }

         // intialise your score to 0
         GetCurrencyManager().GetTournamentScore(4).SetCurrencyAmount(0);
         // and intialise your score collected to 0
         GetCurrencyManager().GetScore().SetCurrencyAmount(0);

      }
      
      /// <summary>
      /// Shuffles icon indices 0 to 3 in the same way and saves each one under "TournamentIcon"
      /// plus the slot, so the pairing of rival and sprite persists across sessions.
      /// </summary>
      public void SetIcons () 
      {
         // make two lists, one empty and one prepopulated with possibilties
         List<int> initialIconList = new List<int>();
         List<int> randomisedIcons = new List<int>();
         
         // populate the initial list
         initialIconList.Add(0);
         initialIconList.Add(1);
         initialIconList.Add(2);
         initialIconList.Add(3);
         
         // move one random initial icon to the randomised one
         while (initialIconList.Count > 0)
         {
            // choose random
            int randomIndex = Random.Range(0, initialIconList.Count);
            int initialIcon = initialIconList[randomIndex];
            // move value over
            randomisedIcons.Add(initialIcon);
            // remoe original value
            initialIconList.RemoveAt(randomIndex);
         }
         
         // set icon values from randomised ones
         for (int i = 0; i < randomisedIcons.Count; i ++)
         {
            GetSaveManager().SaveData("TournamentIcon" + i, randomisedIcons[i]);
         }
      }

      public Sprite GetTournamentSprite (int number) 
      {
         // Slot 4 is the player and shows the king's icon; rival slots look up their saved
         // shuffled index in tournamentIcons.
         if (number == 4)
            return GetEntourageManager().GetKing().GetEntityIcon();
         else
            return tournamentIcons[GetSaveManager().GetSaveData("TournamentIcon" + number)];
      }

      public void IncreaseScore (int number) 
      {

         // chance lies between 0 and 100, giving about 1% for 250, 4% for 100, 5% for 50, 15% for
         // 20, 25% for 10 and 50% for 1.
         float chance = Random.Range(0.0f, 100.0f);
         double score = 0;
            // 250
         if (chance <= 1)
         {
            score = 250;
         }
            // 100
         else if (chance <= 5)
         {
            score = 100;
         }
            // 50
         else if (chance <= 10)
         {
            score = 50;
         }
            // 20
         else if (chance <= 25)
         {
            score = 20;
         }
            // 10
         else if (chance <= 50)
         {
            score = 10;
         }
            // 1

         else
         {
            score = 1;
         }

         // For example, a 250 roll for slot 0 becomes 125 after its 0.5 multiplier.
         score *= GetKingModifier(number);
         GetCurrencyManager().GetTournamentScore(number).AddCurrencyAmount(score);
      }

      /// <summary>
      /// Any number outside 0 to 3, including the player's slot 4, falls through the switch and
      /// yields 0.
      /// </summary>
      public double GetKingModifier (int number)
      {
         double modifier = 0;
         switch (number)
         {
         case 0:
            modifier = tournament1Modifier;
            break;
            
         case 1: 
            modifier = tournament2Modifier;
            break;
            
         case 2: 
            modifier = tournament3Modifier;
            break;
            
         case 3: 
            modifier = tournament4Modifier;
            break;
         }
         return modifier;
      }
}
