/*
 * On click, saves only the settings groups whose flags are set, in the order levels, sound,
 * player, render.
 */
using UnityEngine;

public class BTN_Save : MonoBehaviour {
	public bool saveLevels = false;
	public bool saveSound = false;
	public bool savePlayerSettings = false;
	public bool saveRenderSettings = false;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	private void OnClick() {
		// This is a Unity object truth test, so with no live GlobalSettings instance a click saves
		// nothing.
		if (GlobalSettings.Instance) {
			if (saveLevels) {
				GlobalSettings.Instance.levelsManager.Save();		
			}
			if (saveSound) {
				GlobalSettings.Instance.soundSettings.Save();	
			}
			if (savePlayerSettings) {
				GlobalSettings.Instance.playerSettings.Save();		
			}
			if (saveRenderSettings) {
				GlobalSettings.Instance.renderSettings.Save();		
			}
		}
	}
}
