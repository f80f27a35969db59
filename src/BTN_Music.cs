/*
 * Receives a checkbox-style OnActivate flag and leaves all state unchanged.
 */
using UnityEngine;

public class BTN_Music : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	private void OnActivate(bool isChecked) {
	}
}
