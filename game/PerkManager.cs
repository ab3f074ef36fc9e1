/*
 * Assigns two random perks from perkList1 to every building in perBuilding1 and saves them through
 * each building's slots. No perk is used twice. A reset always re-rolls. Initialize re-rolls only
 * when the first building's slot 1 reads 0, and then rebuilds every building's perk array from
 * save data.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

public class PerkManager : Manager
{
    public ResearchHolder perkList1;

    public PerkBuilding[] perBuilding1;

    public override void ResetManager()
    {
        SelectBuildingPerks(perkList1, perBuilding1);
    }

    public override void InitializeManager()
    {
        if((int)perBuilding1[0].GetPerkID(1) == 0)
        {
            SelectBuildingPerks(perkList1, perBuilding1);
        }

        InitializePerkBuildings(perBuilding1);
    }

    void SelectBuildingPerks(ResearchHolder perksToBuild, PerkBuilding[] perkBuildings)
    {
        // Works on a copy so that drawn perks can be removed, which keeps them unique across slots
        // and buildings. The pool must hold at least two entries per building.
        List<ResearchEntity> researchEntities = perksToBuild.research.ToList();

        for (int i = 0; i < perkBuildings.Length; i++)
        {
            // The integer Range excludes its max, so with 5 entries it returns 0 to 4.
            int targetNumber = UnityEngine.Random.Range(0, researchEntities.Count);
            perkBuildings[i].SavePerkID(1, researchEntities[targetNumber].GetEntityID());
            researchEntities.RemoveAt(targetNumber);
            targetNumber = UnityEngine.Random.Range(0, researchEntities.Count);
            perkBuildings[i].SavePerkID(2, researchEntities[targetNumber].GetEntityID());
            researchEntities.RemoveAt(targetNumber);
        }
    }

    void InitializePerkBuildings(PerkBuilding[] perkBuildings)
    {
        for (int i = 0; i < perkBuildings.Length; i++)
        {
            perkBuildings[i].RebuildPerks();
        }
    }
}
