/*
 * Runs the tournament lifecycle on two saved numbers: the next tier to enter and the tier being
 * played. The tier being played is resolved to an entity by ID on every call. Entering copies the
 * next number into the current one and starts that tier. Four coroutines then add random points to
 * the rival slots while time remains, and offline time becomes rival points and is taken off the
 * clock. When time runs out, the player's place decides the rewards and the next tier, and the
 * current number is cleared to 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TournamentManager : Manager {

      public TournamentEntity [] tournaments;


      /// <summary>
      /// Zero or negative remaining time counts as over.
      /// </summary>
      public bool IsTournamentOver ()
      {
         if (GetCurrencyManager().GetTournamentTime().GetCurrencyAmount() > 0)
         {
            return false;
         }
         else
            return true;
      }

      
      /// <summary>
      /// Offers entry when no tournament is active, shows the exit confirmation once time has run
      /// out, and otherwise reopens the tournament UI.
      /// </summary>
      public void PressTournamentButton ()
      {
         if (CanStartTournament() == true)
         {

            if (GetActiveTournament() == null)
            {
               GetUIManager().ShowConfirmMessage(FindNextTournament(), ConfirmUIID.EnterTournament);
            }
            else
            {
               if (IsTournamentOver () == true)
               {
                  PressCompleteTournament();
               }
               else 
               {
                  GetUIManager().ShowTournamentUI();
               }
            }
         }
         else
         {
            // can't enter the tournament yet 
         }
      }

   /// <summary>
   /// number is a finishing place; only first place (0) promotes, and only when the active tier has
   /// a next tier.
   /// </summary>
   public bool CanRankUpByNumber (int number)
   {
      if (number == 0 & GetTournamentManager().GetActiveTournament().CanRankUp() == true )
         return true;
      return false;
   }

      /// <summary>
      /// Fourth and fifth places (3 and 4) demote when a lower tier exists; callers check promotion
      /// first.
      /// </summary>
      public bool CanRankDownByNumber (int number)
      {
         if ((number == 3 || number == 4) & GetTournamentManager().GetActiveTournament().CanRankDown () == true )
            return true;
         return false;
      }

      /// <summary>
      /// past switches the wording to Promoted, Demoted or Maintained; the colour tags are Unity
      /// rich text.
      /// </summary>
      public string GetUpdateRankText (int number, bool past)
      {
         string letter = "";
      if (GetTournamentManager().CanRankUpByNumber(number) == true)
         {
         if (past)
         {
            letter = "d";
         }
         return "<color=#33BA21FF>Promote" + letter + "</color>";
         }
      else if (GetTournamentManager().CanRankDownByNumber(number) == true)
         {
         if (past)
         {
            letter = "d";
         }
         return "<color=#ff0000ff>Demote" + letter + "</color>";
         }
      else       
         {
         if (past)
         {
            letter = "ed";
         }
         return "<color=#ffa500ff>Maintain" + letter + "</color>";
         }
      }

   public void PressCompleteTournament ()
   {
      if (IsTournamentOver())
      {
         GetUIManager().ShowConfirmMessage(GetActiveTournament(), ConfirmUIID.ExitTournament);
      }
   }

      /// <summary>
      /// Place indices 0 to 4 map to 1st to 5th; any other value gives an empty string.
      /// </summary>
      public string GetTournamentPositionText (int newPosition)
      {
         string status = string.Empty;
      switch(newPosition)
         {
         case 0:
            status = "1st Place";
            break;
            
         case 1:
            status = "2nd Place";
            break;
            
         case 2:
            status = "3rd Place";
            break;
            
         case 3:
            status = "4th Place";
            break;
            
         case 4:
            status = "5th Place";
            break;
         }
      return status;
      }

      public bool CanStartTournament ()
      {
         if (GetCurrencyManager().GetPrestigeNumber().GetCurrencyAmount() >= 3)
         {
            return true;
         }
         else
            return false;
      }
      
      /// <summary>
      /// Offline seconds are capped at the remaining time: with 100 seconds left and 300 offline,
      /// each rival gets only 100 seconds of points, and with the clock already at 0 they gain
      /// nothing.
      /// </summary>
      public void AdjustTournamentForOfflineTime (double offlineTime) 
      {
         double tournamentTimeLeft = GetCurrencyManager().GetTournamentTime().GetCurrencyAmount();
         
         if (tournamentTimeLeft - offlineTime < 0)
         {
            offlineTime = tournamentTimeLeft;
         }
         if (GetActiveTournament() != null)
         {
            GetActiveTournament().AdjustScoresForOffline(offlineTime, 0);
            GetActiveTournament().AdjustScoresForOffline(offlineTime, 1);
            GetActiveTournament().AdjustScoresForOffline(offlineTime, 2);
            GetActiveTournament().AdjustScoresForOffline(offlineTime, 3);
            
            
            // The clock is lowered only while it is running, and is set to exactly 0 once it
            // reaches or passes the end.
            if (!IsTournamentOver())
            {
               GetCurrencyManager().GetTournamentTime().AddCurrencyAmount(offlineTime * -1);
               
               if (IsTournamentOver())
               {
                  GetCurrencyManager().GetTournamentTime().SetCurrencyAmount(0);
               }
            }
         }
      }

      
      /// <summary>
      /// Inverse of GetTournamentPositions: returns the place index at which the given participant
      /// appears.
      /// </summary>
      public int GetTournamentPositionByNumber (int number) 
      {
         List<int> positions = GetTournamentPositions();
         for (int i = 0; i < positions.Count; i ++)
         {
            if (positions[i] == number)
            {
               return i;
            }
         }
         return 0;
      }
      
      /// <summary>
      /// Returns participant numbers from first place to fifth by repeatedly taking the highest
      /// remaining score; because of the &gt;= test, a tie goes to the later slot. Scores 10, 40,
      /// 40, 5, 20 for slots 0 to 4 give 2, 1, 4, 0, 3, so the player finishes third.
      /// </summary>
      public List <int> GetTournamentPositions () 
      {
         List<double> scoreList = new List<double>();
         List<int> participantList = new List<int>();
         List<int> newList = new List<int>();
         for (int i = 0; i < 5; i ++)
         {
            scoreList.Add(GetTournamentScore(i));
            participantList.Add(i);
         }
         
         
         for (int i =0; i < 5; i ++)
         {
            int highestIndex = 0;
            double highestScore = 0;
            for (int j = 0; j < scoreList.Count; j++)
            {
               double tScore = scoreList[j];
               if (tScore >= highestScore)
               {
                  highestScore = tScore;
                  highestIndex = participantList[j];
               }
            }
            newList.Add(highestIndex);
            
            
            // highestIndex is a participant number, not a list position, so it is mapped back to
            // its current position because earlier removals shift both lists.
            int highestPosition = participantList.IndexOf(highestIndex);
            scoreList.RemoveAt(highestPosition);
            participantList.RemoveAt(highestPosition);
         }
         
         return newList;
      }
      
      // what happens when it ends best?
      public void CompleteTournament () 
      {
         // get the rewards
         // change the tournament if you won or lost
         
         int position = GetTournamentPositionByNumber(4);
         int newTournament = 0;
         TournamentEntity currTournament = GetActiveTournament();
         
         // The player's place chooses the next tier's ID: up, down or unchanged.
         if (CanRankUpByNumber(position))
         {
            newTournament = (int) currTournament.nextTournament.tournamentID;
         }
         else if (CanRankDownByNumber(position))
         {
            newTournament = (int) currTournament.previousTournament.tournamentID;
         }
         else
         {
            newTournament = (int) currTournament.tournamentID;
         }
         // Rewards must be taken before the current number is cleared, because GetRewardPack
         // reaches the pack through the active tournament.
         GetRewardPack(position).GiveRewards();
         
         // Clearing the current number to 0 ends the tournament; the saved next number decides
         // what is entered next time.
         SetTournamentNumber(0);
         SetNextTournamentNumber(newTournament);
         GetUIManager().PressReturnButton();
      }


      // is there a tourney going on?
      public bool TournamentActive ()
      {
         if (GetActiveTournament() != null)
         {
            return true;
         }
         return false;
      }

      public override void ActionPerSecond ()
      {
         base.ActionPerSecond();
      }

      public TournamentEntity FindTournamentByID (int newID)
      {
         for (int i = 0; i < tournaments.Length; i ++)
         {
            if (newID == (int) tournaments[i].tournamentID)
            {
               return tournaments[i];
            }
         }
         return null;
      }

      public TournamentEntity FindNextTournament ()
      {
         TournamentEntity t = null;
         // A saved next number of 0 is read as tier ID 1.
         if (GetNextTournamentNumber() == 0)
         {
            t = FindTournamentByID(1);
         }
         else
            t = FindTournamentByID(GetNextTournamentNumber());

         return t;
      }

      // Start New tournament from entrance
      public void StartNewTournament () 
      {
         if (CanStartTournament() == true)
         {
            // Applies the same 0-to-1 rule and saves it, so that copying the next number makes
            // tier 1 active.
            if (GetNextTournamentNumber() == 0)
            {
               SetNextTournamentNumber(1);
            }
            
            SetTournamentNumber(GetNextTournamentNumber());
            GetActiveTournament().StartNewTournament();
         }
      }

   public Sprite GetTournamentSprite (int number)
   {
      return GetActiveTournament().GetTournamentSprite(number);
   }

      // get the active tournaments score
   public double GetTournamentScore (int number)
   {
      return GetCurrencyManager().GetTournamentScore(number).GetCurrencyAmount();
   }

      public RewardPack GetRewardPack (int number)
      {
         return GetActiveTournament().GetRewardPackByNumber(number);
      }

            // timer initialisation
      public override void InitializeManager ()
      {
         // Each rival slot gets its own endless timer loop.
         StartCoroutine(TorunamentScore(0));
         StartCoroutine(TorunamentScore(1));
         StartCoroutine(TorunamentScore(2));
         StartCoroutine(TorunamentScore(3));

         if (GetActiveTournament() != null)
         {
            // Caps a saved remaining time that is longer than the active tier's full length.
            if (GetCurrencyManager().GetTournamentTime().GetCurrencyAmount() > GetActiveTournament().tournamentTime)
            {
               GetCurrencyManager().GetTournamentTime().SetCurrencyAmount(GetActiveTournament().tournamentTime);
            }
         }
      }
      
      IEnumerator TorunamentScore (int number)
      {
         // The integer Random.Range excludes its upper bound, so each wait is 2 to 17 seconds.
         yield return new WaitForSeconds(Random.Range(0,16) + 2);
         if (GetActiveTournament() != null)
         {
            if (!IsTournamentOver())
            {
               GetActiveTournament().IncreaseScore(number);
               // The rows are refreshed only while the tournament panel is open.
               if (GetUIManager().tournamentUI.mainPanel.gameObject.activeSelf)
               {
                  GetUIManager().tournamentUI.UpdatePanel();
               }
            }
         }
         // Starting a fresh coroutine as this one ends keeps the slot ticking indefinitely, even
         // while no tournament is active.
         StartCoroutine(TorunamentScore(number));
      }

      // next number to play
   public void SetNextTournamentNumber (int number) 
   {
      GetSaveManager().SaveData("NextTournamentNumber", number);
   }

   public int GetNextTournamentNumber () {
      return GetSaveManager().GetSaveData("NextTournamentNumber");
   }

      // number of current playing tournament
      public void SetTournamentNumber (int number) 
      {
         GetSaveManager().SaveData("TournamentNumber", number);
      }
      
      public int GetTournamentNumber () {
         return GetSaveManager().GetSaveData("TournamentNumber");
      }
      
      // current tournament
      public TournamentEntity GetActiveTournament () 
      {
         return FindTournamentByID(GetTournamentNumber());
      }
}
