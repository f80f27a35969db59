/*
 * Switches the race camera view on click, using the race camera component on the main camera.
 */
using UnityEngine;

public class BTN_Touch_Camera : MonoBehaviour 
{
	private RacingGameKit.Race_Camera raceCamera;

	private void Start () 
	{
		raceCamera = Camera.main.GetComponent <RacingGameKit.Race_Camera> ();
	}
	
	private void Update () 
	{
		
	}

	private void OnClick ()
	{
		// Does nothing if the main camera has no race camera.
		if (raceCamera)
		{
			raceCamera.ChangeCamera ();
		}
	}
}
