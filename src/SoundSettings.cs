using UnityEngine;

/// <summary>
/// Keeps the global, music and sound-effect volumes, applies them to the listener and MasterAudio
/// and stores them in PlayerPrefs.
/// </summary>
public class SoundSettings : MonoBehaviour
{
	public float musicVolume = 1.0f;
	public float soundVolume = 1.0f;

	public void SetVolume(float volume)
	{
		AudioListener.volume = volume;
	}

	public void SetMusicVolume(float volume)
	{
		musicVolume = volume;
		MasterAudio.PlaylistMasterVolume = volume;
	}

	public void SetSFXVolume(float volume)
	{
		soundVolume = volume;
		MasterAudio.MasterVolumeLevel = volume;
	}

	public void Save()
	{
		PlayerPrefs.SetFloat("globalVolume", AudioListener.volume);
		PlayerPrefs.SetFloat("musicVolume", musicVolume);
		PlayerPrefs.SetFloat("soundVolume", soundVolume);
	}

	public void Load()
	{
		SetVolume(PlayerPrefs.GetFloat("globalVolume", 1.0f));
		SetMusicVolume(PlayerPrefs.GetFloat("musicVolume", 1.0f));
		SetSFXVolume(PlayerPrefs.GetFloat("soundVolume", 1.0f));
	}
}
