/*
 * Taps the attached building over and over while the currency manager reports the gold tapper
 * active, as a coroutine that starts a fresh copy of itself after each cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GoldTapper : GameClass
{
    public BuildingEntity attachedBuildingToTap;

    private float tapsPerSec = 10;

    public void StartTap()
    {
        StartCoroutine(CoreIEnumerator());
    }

    IEnumerator CoreIEnumerator()
    {
        if(GetCurrencyManager().IsGoldTapperActive())
        {
            // With 10 taps per second the gap is 1 / 10 = 0.1 s, so one active cycle makes 10 taps
            // over about a second; activity is checked once per cycle.
            float newTapsPerSec = tapsPerSec;
            float timeBetweenTaps = 1 / newTapsPerSec;

            for(int i = 0; i < newTapsPerSec; i++)
            {
                yield return new WaitForSeconds(timeBetweenTaps);
                TapBuilding();
            }
        }
        else
        {
            yield return new WaitForSeconds(1);
        }

        StartCoroutine(CoreIEnumerator());
    }

    public void TapBuilding()
    {
        if(attachedBuildingToTap != null)
        {
            attachedBuildingToTap.TapBuilding();
        }
    }
}
