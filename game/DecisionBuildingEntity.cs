using UnityEngine;

/// <summary>
/// Building that, once at max level, lets the player choose one of its linked entities. The
/// chosen entity's id is saved.
/// </summary>
public class DecisionBuildingEntity : BuildingEntity
{
	public GameEntity[] choiceEntities;

	public virtual GameEntity[] GetChoiceEntities()
	{
		return choiceEntities;
	}

	public virtual string GetChoiceName()
	{
		return "Make a choice";
	}

	public virtual bool ShowLinkedResearchPanel(int number)
	{
		return true;
	}

	public override int GetNumberOfLinkedEntities()
	{
		return GetChoiceEntities().Length;
	}

	public override GameEntity GetLinkedEntity(int number)
	{
		if (number < GetNumberOfLinkedEntities())
		{
			return GetChoiceEntities()[number];
		}
		return null;
	}

	public EntityID GetChosenID()
	{
		return (EntityID)GetSaveManager().GetSaveData("Entity" + entityID + "Choice");
	}

	public bool MadeChoice()
	{
		return GetChosenID() != EntityID.None;
	}

	public GameEntity GetChosenEntity()
	{
		GameEntity[] choices = GetChoiceEntities();

		for (int i = 0; i < choices.Length; i++)
		{
			if (choices[i].GetEntityID() == GetChosenID())
			{
				return choices[i];
			}
		}
		return null;
	}

	/// <summary>
	/// ChoiceUI's pick: saved, bought, and the building screen shows the result.
	/// </summary>
	public void MakeChoice(GameEntity chosen)
	{
		GetSaveManager().SaveData("Entity" + entityID + "Choice", (int)chosen.GetEntityID());
		chosen.PurchasedEntity(0);
		GetUIManager().MoveToGameEntity();
	}

	public override void PressCoreButton()
	{
		if (IsEntityMaxLevel())
		{
			GetUIManager().ShowChoiceUI();
		}
		else
		{
			base.PressCoreButton();
		}
	}

	public override void ResetEntity()
	{
		GetSaveManager().SaveData("Entity" + entityID + "Choice", 0);
		base.ResetEntity();
	}
}
