/*
 * Clicking stores this component's controller value as the current controller in the global player
 * settings.
 */
using UnityEngine;

public class BTN_SetController : MonoBehaviour {
    public PlayerSettingsMy.ControllerType controller;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	private void OnClick() {        
        GlobalSettings.Instance.playerSettings.currentController = controller;        
	}
}
