using UnityEngine;

/// <summary>
/// Building whose linked entities are the research of its holder.
/// </summary>
public class ResearchBuilding : BuildingEntity
{
	public ResearchHolder researchHolder;

	public override int GetNumberOfLinkedEntities()
	{
		return researchHolder.research.Length;
	}

	public override GameEntity GetLinkedEntity(int number)
	{
		return researchHolder.GetResearchEntityByPosition(number);
	}
}
