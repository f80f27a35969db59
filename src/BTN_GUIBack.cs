/*
 * Switches the menu to menuState when the "Back" input is pressed or the object receives OnClick.
 */
using UnityEngine;

public class BTN_GUIBack : MonoBehaviour {
	public MenuManager.MenuState menuState;
	
	void Start () {
	}
	
	void Update () {
		if(Input.GetButtonDown("Back"))
		{
			MenuManager.Instance.ChangeState(menuState);
		}
	}
	
	void OnClick() {
		MenuManager.Instance.ChangeState(menuState);
	}
}
