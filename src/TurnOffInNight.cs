/*
 * At start, activates or deactivates this object depending on whether the current level is a night
 * level, as set by the two flags.
 */
using UnityEngine;

public class TurnOffInNight : MonoBehaviour {

	public bool turnOffInDay=false;
	public bool turnOffInNight=true;
	
	// Use this for initialization
	void Start () {	
		// Build index 0 is treated as daytime without asking the level manager.
		if (Application.loadedLevel!=0)
		{
			if (GlobalSettings.Instance && GlobalSettings.Instance.levelsManager.GetCurrentLevel().isNightLevel) gameObject.SetActive(!turnOffInNight);
			if (GlobalSettings.Instance && !GlobalSettings.Instance.levelsManager.GetCurrentLevel().isNightLevel) gameObject.SetActive(!turnOffInDay);
		}
		else gameObject.SetActive(!turnOffInDay);
	}
	
	// Update is called once per frame
	void Update () {}
}
