/*
 * In Awake, shows or hides this object according to the current level's race type and the matching
 * inspector flag. Without GlobalSettings it returns early, and the object keeps its state.
 */
using UnityEngine;

public class SetActiveRaceType : MonoBehaviour {
	
	public bool activeCircuit = true;
	public bool activeLapKnockout = true;
	public bool activeSpeedTrap = true;
	public bool activeSprint = true;
	public bool activeTimeAttack = true;
	
	// Use this for initialization
	void Awake () {

		if (GlobalSettings.Instance == null) {
			return;
		}

		// A race type not handled in the switch keeps this default of true, so the object stays
		// active.
		bool active = true;
		
		switch (GlobalSettings.Instance.levelsManager.GetCurrentLevel().raceType) {
			case LevelDescription.RaceType.CIRCUIT:
				active = activeCircuit;
				break;
			case LevelDescription.RaceType.LAP_KNOCKOUT:
				active = activeLapKnockout;
				break;
			case LevelDescription.RaceType.SPEED_TRAP:
				active = activeSpeedTrap;
				break;
			case LevelDescription.RaceType.SPRINT:
				active = activeSprint;
				break;
			case LevelDescription.RaceType.TIME_ATTACK:
				active = activeTimeAttack;
				break;
		}
		
		gameObject.SetActive(active);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
