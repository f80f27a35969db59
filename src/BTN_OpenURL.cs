/*
 * Passes the url field to Application.OpenURL on each click message.
 */
using UnityEngine;

public class BTN_OpenURL : MonoBehaviour {
	public string url = string.Empty;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	private void OnClick() {
		Application.OpenURL(url);
	}
}
