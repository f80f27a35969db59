/*
 * On night levels, switches on the headlights of whichever car controllers are on this object, and
 * sets them again every frame.
 */
using UnityEngine;
using RacingGameKit.RGKCar.CarControllers;

public class TurnOnCarLights : MonoBehaviour {

	// Use this for initialization
	void Start () {	
		UpdateLights();
	}
		
	// Update is called once per frame
	void Update () { 
		UpdateLights();
	}
	
	public void UpdateLights(){
	// Nothing is switched off here. Outside night levels, on level 0, or without global settings,
	// the headlight flags stay as they are.
	if (GlobalSettings.Instance && Application.loadedLevel!=0  && GlobalSettings.Instance.levelsManager.GetCurrentLevel().isNightLevel)
		{
			RGKCar_C2_Human humanController = gameObject.GetComponent<RGKCar_C2_Human>();
			if (humanController) humanController.isHeadlightsOn = true;
			
			RGKCar_C2_AI aiController = gameObject.GetComponent<RGKCar_C2_AI>();
			if (aiController) aiController.isHeadlightsOn = true;
			
			RGKCar_C2_MobileRace touchController = gameObject.GetComponent<RGKCar_C2_MobileRace>();
			if (touchController) touchController.isHeadlightsOn = true;
		}		
	}
}
