/*
 * Shows or hides its object to match the player's current controller type, using the touch and
 * keyboard-mouse flags below.
 */
using UnityEngine;

public class ActiveOnController : MonoBehaviour {
	public bool controllerTouch = true;
	public bool controllerGamepad = true;
	public bool controllerKeyboard = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void UpdateVisibility() {
		// Any other controller type leaves the object's active state as it is.
		if(GlobalSettings.Instance.playerSettings.currentController == PlayerSettingsMy.ControllerType.TOUCH)
			gameObject.SetActive(controllerTouch);
		else if(GlobalSettings.Instance.playerSettings.currentController == PlayerSettingsMy.ControllerType.KEYBOARD_MOUSE)
			gameObject.SetActive(controllerKeyboard);
	}
}
