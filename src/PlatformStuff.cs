/*
 * Chooses the input setup at Start from a hard-coded mobile flag: mobile enables the touch manager
 * and RGKCar_C2_MobileRace, and desktop enables RGKCar_C2_Human instead. Missing objects or
 * components are skipped.
 */
using UnityEngine;

using RacingGameKit;
using RacingGameKit.RGKCar.CarControllers;

public class PlatformStuff : MonoBehaviour {
	public GameObject touchManager;
	public GameObject car;


	void Start () {
		bool mobile = false; //false = PC //true = iOS

		if (touchManager) {
			touchManager.SetActive(mobile);
		}
		
		if (car) {
			RGKCar_C2_MobileRace mobileCarController = car.GetComponent<RGKCar_C2_MobileRace>();
			RGKCar_C2_Human humanCarController = car.GetComponent<RGKCar_C2_Human>();

			if (mobileCarController) {
				mobileCarController.enabled = mobile;
			}

			if (humanCarController) {
				humanCarController.enabled = !mobile;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
