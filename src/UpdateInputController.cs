/*
 * At start, enables the keyboard or the touch car controller on this object to match the player's
 * chosen controller type, and disables the other.
 */
using UnityEngine;
using RacingGameKit.RGKCar.CarControllers;

public class UpdateInputController : MonoBehaviour {

	private RGKCar_C2_Human keyController;
	private RGKCar_C2_MobileRace touchController;
	
	// Use this for initialization
	void Start () {
		keyController = gameObject.GetComponent<RGKCar_C2_Human>();
		touchController = gameObject.GetComponent<RGKCar_C2_MobileRace>();
		
		if (GlobalSettings.Instance)
		{
			// If the setting matches neither type, both controllers end up disabled.
			keyController.enabled = (GlobalSettings.Instance.playerSettings.currentController == PlayerSettingsMy.ControllerType.KEYBOARD) ? true : false;
			touchController.enabled = (GlobalSettings.Instance.playerSettings.currentController == PlayerSettingsMy.ControllerType.TOUCH) ? true : false;
		}
		else
		{
			// Without global settings, keyboard input is the default.
			keyController.enabled=true;
			touchController.enabled=false;
		}
	}
	
	// Update is called once per frame
	void Update () {	}
}
