/*
 * Shows one GameEntity in a panel. BuildPanel stores the entity and refreshes it, and UpdatePanel
 * writes its name, description, cost and icons into whichever Text and Image fields are assigned.
 * The action button forwards to the entity. Pulse effects drive bool parameters on an Animator
 * that is created on demand.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanel: GameClass
{
	public RectTransform rectTransform;
	public float distanceBetweenPanels;

	public Text entityName;
	public Text entityDesc;
	public Text entityCost;
	public Text entityRewardAmount;
	public Image entityIcon;
	public Image costIcon;
	public Image entityRewardIcon;
	public GameEntity activeEntity;
	public Animator animator;

	private int panelNumber;

	public void SetPanelNumber(int amount)
	{
		panelNumber = amount;
	}

	public int GetPanelNumber()
	{
		return panelNumber;
	}

	public GameEntity GetActiveEntity()
	{
		return activeEntity;
	}

	public float GetDistanceBetweenPanels()
	{
		return distanceBetweenPanels;
	}

	public RectTransform GetRectTransform()
	{
		return rectTransform;
	}

	//This is called when action button is pressed
	public virtual void PressButton()
	{
		// Assumes BuildPanel has set an entity.
		GetActiveEntity().PressPanelButton();
	}

	//Builds panel based of the new gameEntiy - did pressActionButton on the panel
	public virtual void BuildPanel(GameEntity gameEntityToShow)
	{
		activeEntity = gameEntityToShow;
		UpdatePanel();
	}

	//Slowly calls every update to update all info: cost colors and names & desc if they
	//are manipulated
	public virtual void UpdatePanel()
	{
		// Each setter skips its own field when that field is unassigned, and nothing updates while
		// activeEntity is null.
		if (GetActiveEntity() != null)
		{
			SetName();
			SetDesc();
			SetCost();
			SetIcon();
			SetCostIcon();
		}
	}

	public virtual void SetCostIcon()
	{
		if (costIcon != null)
		{
			// The cost icon is hidden once the entity is unlocked or when its cost type is None;
			// otherwise it shows that resource's icon.
			if (!GetActiveEntity().IsUnlocked())
			{
				if (GetActiveEntity().GetCostType() == ResourceID.None)
				{
					costIcon.gameObject.SetActive(false);
				}
				else
				{
					costIcon.sprite = GetResourceIcon(GetActiveEntity().GetCostType());
					costIcon.gameObject.SetActive(true);
				}
			}
			else
			{
				costIcon.gameObject.SetActive(false);
			}
		}
	}

	public virtual void SetName()
	{
		if (entityName != null)
		{
			entityName.text = GetActiveEntity().GetEntityName();
		}
	}

	public virtual void SetDesc()
	{
		if (entityDesc != null)
		{
			entityDesc.text = GetActiveEntity().GetEntityDesc();
		}
	}

	public virtual void SetCost()
	{
		if (entityCost != null)
		{
			entityCost.text = GetActiveEntity().GetCostString(); 
		}
	}

	public virtual void SetIcon()
	{
		if (entityIcon != null)
		{
			entityIcon.sprite = GetActiveEntity().GetEntityIcon();
		}
	}

	public void Pulse()
	{
		// Skipped when GetGameManager returns null.
		if (GetGameManager()!= null)
		{
			CheckForAnimatior();

			if (animator != null && animator.isInitialized == true)
			{
				animator.SetBool("Grow", true);
			}
		}
	}

	public void Shrink()
	{
		if (GetGameManager() != null)
		{
			CheckForAnimatior();

			if (animator != null && animator.isInitialized == true)
			{
				animator.SetBool("Grow", false);
			}
		}
	}

	public void ConstantPulse(bool state)
	{
		if (GetGameManager() != null)
		{
			CheckForAnimatior();

			if (animator != null && animator.isInitialized == true)
			{
				animator.SetBool("ConstantPulse", state);
			}
		}
	}

	private void CheckForAnimatior()
	{
		// Configures the animator only when the field is empty. An existing Animator is reused or
		// a new one added, and it gets the shared panelAnimation controller and unscaled time, so
		// it animates while Time.timeScale is 0.
		if (animator == null)
		{
			if (GetComponent<Animator>() != null)
			{
				animator = GetComponent<Animator>();
			}
			else
			{
				gameObject.AddComponent<Animator>();
				animator = GetComponent<Animator>();
			}

			animator.runtimeAnimatorController = GetUIManager().panelAnimation;
			animator.updateMode = AnimatorUpdateMode.UnscaledTime;
		}
	}

	public void InstantShrinkPanel()
	{
		// Unlike the pulse methods, this never creates an animator; without an initialized one
		// nothing happens.
		if (animator != null)
		{
			if (animator.isInitialized == true)
			{
				animator.Play("PanelSmall");
			}
		}
	}

}
