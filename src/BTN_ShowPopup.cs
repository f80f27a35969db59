/*
 * Forwards popupType and show to PopupManager on click; popupType defaults to the COUNT enum
 * member.
 */
using UnityEngine;

public class BTN_ShowPopup : MonoBehaviour {	
	public bool show = true;
	public PopupManager.PopupType popupType = PopupManager.PopupType.COUNT;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	private void OnClick() {		
		PopupManager.Instance.ShowPopup(popupType, show);
	}
}
