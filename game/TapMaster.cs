/*
 * Shows or hides the tap master's holder and plays a smoke cloud only when its visibility actually
 * changes. While the holder is shown, a double-gold marker is placed under the tap master and set
 * to grow and pulse.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class TapMaster : Entourage 
{

   // Animations
   public Animator tapMasterSmoke;
   public Animator doubleGoldAnimator;
   public Transform doubleGoldHolder;

   public void PlayTapMasterSmokeCloud ()
   {
         tapMasterSmoke.SetTrigger("Smoke");
   }

   // when tap master shows at bottom up, play particle 
   public void ShowTapMaster (bool state)
   {
      // Comparing before SetActive means repeated calls with the same state don't replay the
      // smoke.
      if (holder.gameObject.activeSelf != state)
      {
         PlayTapMasterSmokeCloud();
      }
      

      holder.gameObject.SetActive(state);
      
      if (state)
      {
         doubleGoldHolder.transform.position = new Vector3(transform.position.x, 0, 0);
         doubleGoldAnimator.SetBool("Grow", true);
         doubleGoldAnimator.SetBool("ConstantPulse", true);
      }
      else
      {
         doubleGoldAnimator.SetBool("ConstantPulse", false);
         doubleGoldAnimator.SetBool("Grow", false);
      }
   }

}
