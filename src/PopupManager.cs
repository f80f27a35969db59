/*
 * Keeps a static reference to the last PopupManager that woke, and shows, hides or checks one
 * UIPanel per PopupType by activating its object.
 */
using UnityEngine;

/// <summary>
/// Shows and hides the menu popups, one panel per PopupType.
/// </summary>
public class PopupManager : MonoBehaviour
{
	public enum PopupType { RATE_MY_APP, COUNT }

	public UIPanel[] popups = new UIPanel[(int)PopupType.COUNT];

	private static PopupManager instance = null;
	public static PopupManager Instance {
		get { return instance; }
	}

	void Awake()
	{
		instance = this;
	}

	public void ShowPopup(PopupType popupType, bool show)
	{
		popups[(int)popupType].gameObject.SetActive(show);
	}

	public bool IsAnyVisible()
	{
		foreach (UIPanel popup in popups)
		{
			// Uses activeInHierarchy, so a popup under an inactive parent counts as hidden.
			if (popup.gameObject.activeInHierarchy)
				return true;
		}
		return false;
	}
}
