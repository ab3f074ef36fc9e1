/*
 * Sets a reward label for amounts of exactly 1, 2 or 3 and then fires the animator's Move trigger;
 * any other amount, such as 3.5, keeps the label's previous text.
 */
using UnityEngine;
using UnityEngine.UI;

public class HalloweenPanel : GameClass
{
    public Animator animator;
    public Text baseText;

    public void SetHalloweenAnimation(double baseAmount)
    {
        if(baseAmount == 1)
        {
            baseText.text = "+1 Present";
        }
        else if(baseAmount == 2)
        {
            baseText.text = "+2 Presents";
        }
        else if(baseAmount == 3)
        {
            baseText.text = "+3 Presents";
        }

        animator.SetTrigger("Move");
    }
}
