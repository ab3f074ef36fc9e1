/*
 * A building entity that returns its name and description fields directly, with a fixed category
 * line about a one-time 50% unrest cut.
 */
using UnityEngine;

public class PoleEntity : BuildingEntity
{
    public override string GetEntityDesc()
    {
        return entityDesc;
    }

    public override string GetEntityName()
    {
        return entityName;
    }

    public override string GetCategoryText()
    {
        return "This Propaganda Pole reduced unrest by 50% once.";
    }
}
