/*
 * At start, activates or deactivates this object depending on whether the current level runs
 * reversed, as set by the two flags.
 */
using UnityEngine;

public class TurnOffInReverse : MonoBehaviour {

	public bool turnOffInNormal=false;
	public bool turnOffInReverse=true;
	
	// Use this for initialization
	void Start () {	
		// Build index 0 is treated as the normal direction without asking the level manager.
		if (Application.loadedLevel!=0)
		{
			if (GlobalSettings.Instance && GlobalSettings.Instance.levelsManager.GetCurrentLevel().isReversed) gameObject.SetActive(!turnOffInReverse);
			if (GlobalSettings.Instance && !GlobalSettings.Instance.levelsManager.GetCurrentLevel().isReversed) gameObject.SetActive(!turnOffInNormal);
		}
		else gameObject.SetActive(!turnOffInNormal);
	}
	
	// Update is called once per frame
	void Update () {}
}
