/*
 * Forwards Save and Load to the levels, sound, player and render components reached through
 * GlobalSettings.Instance, in that order; Reset only resets level progress.
 */
using UnityEngine;

public class SaveManager : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void Save()
	{
		GlobalSettings.Instance.levelsManager.Save();
		GlobalSettings.Instance.soundSettings.Save();
		GlobalSettings.Instance.playerSettings.Save();
		GlobalSettings.Instance.renderSettings.Save();
	}
	
	public void Load()
	{
		GlobalSettings.Instance.levelsManager.Load();
		GlobalSettings.Instance.soundSettings.Load();
		GlobalSettings.Instance.playerSettings.Load();
		GlobalSettings.Instance.renderSettings.Load();
	}
	
	public void Reset()
	{
		GlobalSettings.Instance.levelsManager.Reset();
	}
}
