/*
 * Tints the parking spot blue while a collider is inside and orange after one leaves. It notifies
 * the parking manager once a collider has stayed for four seconds.
 */
using UnityEngine;

public class ParkingPlace : MonoBehaviour 
{
	private ParkingManager parkingManager;

	public float stayTimer = 0f;
	private float stayGoal = 4f;

	private void Start () 
	{
		parkingManager = GameObject.FindObjectOfType <ParkingManager> ();
	}
	
	private void Update () 
	{
	
	}

	private void OnTriggerEnter (Collider other)
	{
		gameObject.renderer.material.color = new Color (0f, 155f/255f, 255f/255f, 120f/255f);

		// Entering or leaving restarts the count.
		stayTimer = 0;
	}

	private void OnTriggerExit (Collider other)
	{
		gameObject.renderer.material.color = new Color (255f/255f, 155f/255f, 0f/255f, 120f/255f);

		stayTimer = 0;
	}

	private void OnTriggerStay (Collider other)
	{
		// Once the goal is reached the timer stops growing, so ParkingReached fires once per stay.
		if (stayTimer >= stayGoal)
			return;

		stayTimer += Time.deltaTime;

		if (stayTimer >= stayGoal)
		{
			parkingManager.ParkingReached ();
		}


	}
}
