/*
 * On start, deactivates every listed parking level and then activates the one at currentLevel, so
 * only that level is shown. A completed parking is only logged.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParkingManager : MonoBehaviour 
{
	public int currentLevel = 0;

	public float goalTime = 60f;

	public List <ParkingLevel> levels = new List <ParkingLevel> ();

	private void Start () 
	{
		PrepareLevel ();
	}
	
	private void Update () 
	{
	
	}

	private void PrepareLevel ()
	{
		foreach (ParkingLevel lvl in levels)
		{
			lvl.gameObject.SetActive (false);
		}

		// currentLevel must be a valid index into levels.
		levels [currentLevel].gameObject.SetActive (true);
	}

	public void CarCrashed ()
	{
	
	}

	public void ParkingReached ()
	{
		Debug.Log ("Parking Reached");
	}
}
