using UnityEngine;

/// <summary>
/// Base of every screen: its main panel and the flags UIManager reads when it shows it.
/// </summary>
public class UIClass : GameClass
{
	public Transform mainPanel;

	public bool allowInterruption;
	public bool returnable;
	public bool showCurrency;
	public bool showRev;
	public bool showCore;

	public virtual void Initialize()
	{
	}

	public virtual void ShowMainPanel()
	{
		mainPanel.gameObject.SetActive(true);
	}

	public virtual void HideMainPanel()
	{
		mainPanel.gameObject.SetActive(false);
	}

	public virtual void UpdatePanel()
	{
	}

	public virtual bool DoesBackButtonCloseGame()
	{
		return false;
	}

	public virtual bool DoesBackButtonClosePanel()
	{
		return true;
	}

	public virtual void PressBackButtonClosePanel()
	{
		GetUIManager().PressReturnButton();
	}
}
