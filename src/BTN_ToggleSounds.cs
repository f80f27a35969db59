/*
 * Binds a checkbox to one volume channel: master when toggleGlobal is set, otherwise music when
 * toggleMusic is set, otherwise sound effects. Checked means muted at 0, and unchecked restores 1.
 */
using UnityEngine;

public class BTN_ToggleSounds : MonoBehaviour {
	public bool toggleGlobal = false;
	public bool toggleMusic = true;
	
	private SoundSettings soundSettings;
	
	void Start () {
		if (GlobalSettings.Instance == null) {
			return;
		}
		soundSettings = GlobalSettings.Instance.GetComponent<SoundSettings>();
		
		// Start mirrors the current volume into the checkbox by calling OnActivate with whether
		// that channel is already at 0.
		if (soundSettings) {
			if (toggleGlobal) {
				OnActivate(AudioListener.volume == 0);
			} else if (toggleMusic) {
				OnActivate(soundSettings.musicVolume == 0);
			} else {
				OnActivate(soundSettings.soundVolume == 0);
			}
		}
	}
	
	void Update () {
	
	}
	
	private void OnActivate(bool isChecked) {
		if (soundSettings) {
			if (toggleGlobal) {
				soundSettings.SetVolume(isChecked ? 0.0f : 1.0f);
			} else if (toggleMusic) {
				soundSettings.SetMusicVolume(isChecked ? 0.0f : 1.0f);
			} else {
				soundSettings.SetSFXVolume(isChecked ? 0.0f : 1.0f);
			}
		}
		gameObject.GetComponent<UICheckbox>().startsChecked = isChecked;
	}
}
