/*
 * Cycles one button through three sound modes, ON, NO_MUSIC and OFF, applying each mode's master
 * and music volumes and showing the mode's name on a child label. Start derives the mode from the
 * current listener and music volumes before drawing the label. Each click then advances the cycle
 * and redraws.
 */
using UnityEngine;

public class BTN_ToggleGlobalSounds : MonoBehaviour  {
    public enum SoundsState {
        ON,
        NO_MUSIC,
        OFF
    }

    /// <summary>
    /// UpdateState sets this in every branch during Start, so any inspector value is replaced
    /// before the first click.
    /// </summary>
    public SoundsState soundsState;

	
	void Start () {
        UpdateState();        
        UpdateText();
	}
	
	void Update () {
	
	}
	
    private void OnClick() {
        if (GlobalSettings.Instance == null) {
            return;
        }

        // The cycle runs ON to NO_MUSIC (volume 1, music 0), NO_MUSIC to OFF (both 0), and OFF
        // back to ON (both 1).
        if (soundsState == SoundsState.ON) {
            soundsState = SoundsState.NO_MUSIC;
            GlobalSettings.Instance.soundSettings.SetVolume(1.0f);
            GlobalSettings.Instance.soundSettings.SetMusicVolume(0.0f);

        }
        else if (soundsState == SoundsState.NO_MUSIC) {
            soundsState = SoundsState.OFF;  
            GlobalSettings.Instance.soundSettings.SetVolume(0.0f);
            GlobalSettings.Instance.soundSettings.SetMusicVolume(0.0f);
        }
        else if (soundsState == SoundsState.OFF) {
            soundsState = SoundsState.ON;
            GlobalSettings.Instance.soundSettings.SetVolume(1.0f);
            GlobalSettings.Instance.soundSettings.SetMusicVolume(1.0f);
        }

        UpdateText();
    }

    private void UpdateText() {
        if (GlobalSettings.Instance == null) {
            return;
        }

        string result = string.Empty;

        if (soundsState == SoundsState.ON) {
            result = "ON";            
        }
        else if (soundsState == SoundsState.NO_MUSIC) {
            result = "NO MUSIC";
        }
        else if (soundsState == SoundsState.OFF) {
            result = "OFF";
        }
        
        // Writes to the first UILabel found on this object or its children.
        gameObject.GetComponentInChildren<UILabel>().text = result;
    }
	
    private void UpdateState() {
        if (GlobalSettings.Instance == null) {
            soundsState = SoundsState.OFF;
            // Without GlobalSettings the mode is OFF and the listener is muted directly, and
            // UpdateText then returns before touching the label.
            AudioListener.volume = 0.0f; 
            return;
        }

        // Master volume is checked first, so a listener at 0 reads as OFF even with music on; for
        // example, listener 0.5 with music 0 gives NO_MUSIC.
        if (AudioListener.volume == 0.0f) {
            soundsState = SoundsState.OFF;
        }
        else if (GlobalSettings.Instance.soundSettings.musicVolume == 0.0f) {
            soundsState = SoundsState.NO_MUSIC;
        }
        else {
            soundsState = SoundsState.ON;
        }
    }

}
