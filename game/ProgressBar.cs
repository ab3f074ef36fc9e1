/*
 * Scales the fill along x by the amount, so 0.5 shows half full.
 */
using UnityEngine;

public class ProgressBar : GameClass
{
    public Transform fill;

    public void UpdateProgressBar(float amount)
    {
        fill.localScale = new Vector3(amount, 1, 1);
    }
}
