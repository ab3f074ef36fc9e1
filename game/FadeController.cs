/*
 * Sets the animator trigger for the empower, seasonal or time-travel fade.
 */
using UnityEngine;

public class FadeController : GameClass
{
    public Animator animator;

    public void PlayEmpowerFade()
    {
        animator.SetTrigger("Empower");
    }

    public void PlaySeasonalFade()
    {
        animator.SetTrigger("Seasonal");
    }

    public void PlayTimeTravelFade()
    {
        animator.SetTrigger("TimeTravel");
    }
}
