/*
 * Binds a slider to either the music or the sound-effects volume in the global SoundSettings,
 * chosen by musicSlider.
 */
using UnityEngine;

public class SLIDER_Sound : MonoBehaviour 
{
	private SoundSettings soundSettings;

	public bool musicSlider = true;

	private void Start () 
	{
		if (GlobalSettings.Instance == null)
		{
			return;
		}

		soundSettings = GlobalSettings.Instance.GetComponent <SoundSettings> ();

		UISlider slider = GetComponent <UISlider> ();

		// Start sets the slider from the stored volume.
		if (soundSettings)
		{
			if (musicSlider)
			{
				slider.sliderValue = soundSettings.musicVolume;
			}else
			{
				slider.sliderValue = soundSettings.soundVolume;
			}
		}
	}
	
	private void Update () 
	{
		
	}

	private void OnSliderChange (float val)
	{
		// Without sound settings, slider changes are ignored.
		if (soundSettings)
		{
			if (musicSlider)
			{
				soundSettings.SetMusicVolume (val);
			}else
			{
				soundSettings.SetSFXVolume (val);
			}
		}
	}
}
