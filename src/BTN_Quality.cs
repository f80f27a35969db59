/*
 * Cycles the global render quality on click and writes the current quality name into the button's
 * child label.
 */
using UnityEngine;

public class BTN_Quality : MonoBehaviour 
{
	private void Start () 
	{
		UpdateText ();
	}
	
	private void Update () 
	{
		
	}

	private void OnClick ()
	{
		// Without global settings the click does nothing.
		if (GlobalSettings.Instance == null)
		{
			return;
		}

		GlobalSettings.Instance.renderSettings.ToggleQuality ();

		UpdateText ();
	}

	private void UpdateText ()
	{
		if (GlobalSettings.Instance == null)
		{
			return;
		}

		// Stays empty if the quality is none of the three handled values, which clears the label.
		string quality = string.Empty;

		switch (GlobalSettings.Instance.renderSettings.currentQuality)
		{
			case RenderSettingsMy.RenderQuality.LOW: quality = "Low"; break;
			case RenderSettingsMy.RenderQuality.MEDIUM: quality = "Medium"; break;
			case RenderSettingsMy.RenderQuality.HIGH: quality = "High"; break;
		}
		
		gameObject.GetComponentInChildren<UILabel> ().text = quality;
	}
}
