/*
 * Building whose core button hands control to the tournament manager, and whose choice-panel texts
 * follow the tournament state. Entry opens once the prestige count reaches 3, and the wording
 * switches between entering and continuing depending on whether a tournament is active.
 */
using UnityEngine;

public class TournamentBuilding : BuildingEntity 
{
   public override void PressCoreButton ()
   {
      GetTournamentManager().PressTournamentButton();
   }

   public override string GetCategoryText ()  {
      return "This is the Royal Tournament. Compete against rivals for prizes.";
   }

   public override string GetLevelText ()
   {
      return "Not upgradable";
   }

   public override bool ShowChoicePanel ()
   {
      return true;
   }
   
   public override string GetUpgradeName ()
   {
      if (GetTournamentManager().GetActiveTournament() == null)
      {
         return "Enter Tournament";
      }
      else
      {
         return "Continue Tournament";
      }
   }

   public override string GetUpgradeDesc ()
   {
      if (GetTournamentManager().CanStartTournament() == true)
      {
         if (GetTournamentManager().GetActiveTournament() == null)
         {
            return "Enter the " + GetTournamentManager().FindNextTournament().entityName + ".";
         }
         else
         {
            // During a tournament the next number equals the active one, because starting copies
            // the next number into the current one, so this names the tournament being played.
            return "Continue in the " + GetTournamentManager().FindNextTournament().entityName + ".";
         }
      }
      else
      {
         return "You can't yet take part in the Royal Tournament. Flee from 3 revolts. (" + GetCurrencyManager().GetPrestigeNumber().GetCurrencyAmount() + "/3)";
      }
   }

   public override bool ShowLaterConvo ()  {
      if (GetTournamentManager().CanStartTournament() == true)
      {
         return true;
      }
      else 
         return false;
   }

}
