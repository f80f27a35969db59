/*
 * Works as a two-stage reset button: a shown button switches to the RUS_RESET confirmation state,
 * while a hidden one either clears saved progress or cancels.
 */
using UnityEngine;

public class BTN_Reset_Progress : MonoBehaviour {
	public bool makeReset = false;
	
	public bool showButton = true;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	private void OnClick() {
		if (showButton) {
			MenuManager.Instance.ChangeState(MenuManager.MenuState.RUS_RESET);
		} else {
			if (makeReset == true) {
				GlobalSettings.Instance.saveManager.Reset();					
				MenuManager.Instance.ChangeState(MenuManager.MenuState.OPTIONS);
				
			} else {
				// When makeReset is false, this returns to OPTIONS without touching saved data.
				MenuManager.Instance.ChangeState(MenuManager.MenuState.OPTIONS);
			}			
		}
	}
}
