using UnityEngine;

public class BTN_RateMyApp : MonoBehaviour {
	/// <summary>
	/// Set in the Inspector, so each button records its own answer.
	/// </summary>
	public PlayerSettingsMy.RateMyAppAnswer buttonType;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		PopupManager.Instance.ShowPopup(PopupManager.PopupType.RATE_MY_APP, false);
        GlobalSettings.Instance.playerSettings.RateMyApp(buttonType);
	}
}
