/*
 * In Awake, deactivates this object when the flag for the player's current difficulty is false;
 * any other difficulty value leaves it active.
 */
using UnityEngine;

public class SetActiveDifficulty : MonoBehaviour {
	
	public bool activeEasy = true;
	public bool activeMedium = true;
	public bool activeHard = true;
	
	void Awake () {
		
		bool active = true;
		
		switch (GlobalSettings.Instance.playerSettings.currentDifficulty) {
			case PlayerSettingsMy.Difficulty.EASY:
				active = activeEasy;
			break;

			case PlayerSettingsMy.Difficulty.MEDIUM:
				active = activeMedium;
			break;

			case PlayerSettingsMy.Difficulty.HARD:
			active = activeHard;
				break;
		}

		gameObject.SetActive(active);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
