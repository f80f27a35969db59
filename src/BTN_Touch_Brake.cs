/*
 * Holds the player car's forced brake on while the touch button is pressed and releases it when
 * the press ends.
 */
using UnityEngine;

public class BTN_Touch_Brake : MonoBehaviour 
{
	private RacingGameKit.RGKCar.CarControllers.RGKCar_C2_MobileRace playerCar;
	
	private void Start () 
	{
		playerCar = GameObject.FindObjectOfType (typeof (RacingGameKit.RGKCar.CarControllers.RGKCar_C2_MobileRace)) as RacingGameKit.RGKCar.CarControllers.RGKCar_C2_MobileRace;
	}
	
	private void Update () 
	{
		
	}

	private void OnPress (bool isDown)
	{
		// Searched again on each press, in case the car did not exist yet when Start ran.
		if (playerCar == null)
		{
			playerCar = GameObject.FindObjectOfType (typeof (RacingGameKit.RGKCar.CarControllers.RGKCar_C2_MobileRace)) as RacingGameKit.RGKCar.CarControllers.RGKCar_C2_MobileRace;
		}

		if (playerCar)
		{
			playerCar.forceBrake = isDown;
		}
	}
}
