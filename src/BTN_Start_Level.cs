/*
 * Starts loading the chosen level's scene on click, then flags wasInTrackScene.
 */
using UnityEngine;

public class BTN_Start_Level : MonoBehaviour {
	[HideInInspector]
	public string levelName;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	private void OnClick() {
		// An empty name resolves to the current level's sceneName and is cached for later clicks.
		if (levelName == string.Empty) {
			LevelDescription desc = GlobalSettings.Instance.levelsManager.currentLevelDescriptions[
					GlobalSettings.Instance.levelsManager.currentLevel];
			levelName = desc.sceneName;
		}
	
		LoadingManager.Instance.StartLoading(levelName);
		GlobalSettings.Instance.playerSettings.wasInTrackScene = true;
	}
}
