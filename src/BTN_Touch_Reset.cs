/*
 * Recovers the player car on click. The car is found in Start and searched for again on click if
 * it was not found then.
 */
using UnityEngine;

public class BTN_Touch_Reset : MonoBehaviour 
{
	private RacingGameKit.RGKCar.CarControllers.RGKCar_C2_MobileRace playerCar;
	
	private void Start () 
	{
		playerCar = GameObject.FindObjectOfType (typeof (RacingGameKit.RGKCar.CarControllers.RGKCar_C2_MobileRace)) as RacingGameKit.RGKCar.CarControllers.RGKCar_C2_MobileRace;
	}
	
	private void Update () 
	{
		
	}

	private void OnClick ()
	{
		if (playerCar == null)
		{
			playerCar = GameObject.FindObjectOfType (typeof (RacingGameKit.RGKCar.CarControllers.RGKCar_C2_MobileRace)) as RacingGameKit.RGKCar.CarControllers.RGKCar_C2_MobileRace;
		}
		
		// A missing car makes the click do nothing.
		if (playerCar)
		{
			playerCar.RecoverCar ();
		}
	}
}
