/*
 * Opens the url field through Application.OpenURL whenever this object receives a click message.
 */
using UnityEngine;

public class BTN_FullGame : MonoBehaviour {
	public string url = string.Empty;
	
	void Start () {
		
	}
	
	void Update () {
		
	}

	private void OnClick () {
		Application.OpenURL(url);
	}
}
