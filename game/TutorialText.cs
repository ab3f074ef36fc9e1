/*
 * One tutorial message whose progress is saved under "TutorialText" plus its id as 0, 1 or 2.
 * Starting moves it to 1 unless it is already complete. Progressing moves it to 2 only from 1 and
 * tells the tutorial manager, so a message must start before it can complete. Which of its two
 * texts is shown depends on the active building.
 */
using UnityEngine;

public class TutorialText : GameClass {


   /// <summary>
   /// id = id of tutorial text
   /// showmesssage = Tells text which message should be checked for
   /// main text = if the text for the intro to the building (top half)
   /// alt text = if text is the ending of the building (bottom half)
   /// 
   /// tutorialsavestring = savestring for saving prefs save (unique to id)
   /// </summary>

   // keep these set
   // keep these set
   public TutorialTextID id;
   public ShowMessage showMessage;
   [Multiline]
   public string mainText;
   [Multiline]
   public string altText;

   /// <summary>
   /// Prefix of the save key; combined with id, it gives each message its own key.
   /// </summary>
   private string tutorialSaveString = "TutorialText";

   public string GetTutorialText ()
   {
      if (ShowMainMessage() == true)
      {
         return mainText;
      }
      else
      return altText;
   }

   /// <summary>
   /// True when the active building matches the kind in showMessage; a Weavers message shown at the
   /// tavern returns false and uses altText. Any kind not listed always picks mainText.
   /// </summary>
   public bool ShowMainMessage () 
   {
      if (showMessage == ShowMessage.Weavers)
      {
         if (GetActiveBuilding().GetEntityID() == EntityID.BuildingWeavers)
         {
            return true;
         }
      }

      else if (showMessage == ShowMessage.Recruiters)
      {
         if (GetActiveBuilding().GetEntityID() == EntityID.BuildingRecruiters)
         {
            return true;
         }
      }

      else if (showMessage == ShowMessage.Combat)
      {
         if (GetBuildingManager().IsActiveBuildingCombatEncounter())
         {
            return true;
         }
      }

      else if (showMessage == ShowMessage.Inn)
      {
         if (GetActiveBuilding().GetEntityID() == EntityID.BuildingTavern)
         {
            return true;
         }
      }
      else 
      {
         return true;
      }

      return false;


   }
   // Check for start and progress
   /// <summary>
   /// On building open, starts the tutorial text after other conditions are met
   /// </summary>
   /// <param name="newIDToCheck">New I ddd to check.</param>
   public void StartTutorial (TutorialTextID newIDToCheck)
   {
      if (id == newIDToCheck)
      {
         // A completed message is never restarted, while one already started is simply saved as 1
         // again.
         if (IsTutorialComplete() == false)
         {
            StartTutorial();
         }
      }
   }

  
   public void ProgressTutorialText (TutorialTextID newIDToCheck) 
   {
      if (id == newIDToCheck)
      {
         // Only a started message completes, so progress on an unstarted or finished one is
         // ignored.
         if (IsTutorialStarted() == true)
         {
            CompleteTutorial();
         } 
      }
   }

   // Work outs save
   public void CompleteTutorial () 
   {
      GetSaveManager().SaveData(

         tutorialSaveString + id, 2);
      GetTutorialTextManager().CompleteTutorial();
   }

   public void StartTutorial () 
   {
      GetSaveManager().SaveData(

         tutorialSaveString + id, 1);
   }
   
   public bool IsTutorialComplete () 
   {
      // 0 = not started 
      // 1 = start working
      // 2 = completed

      
      return (GetSaveManager().GetSaveData(

         tutorialSaveString + id) == 2);


   }

   public bool IsTutorialStarted ()
   {
      return (GetSaveManager().GetSaveData(

         tutorialSaveString + id) == 1);
   }






}
