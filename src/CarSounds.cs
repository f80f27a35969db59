/*
 * Plays the configured collision sound at the car on hard impacts, ignoring contacts with objects
 * named road or Terrain.
 */
using UnityEngine;

public class CarSounds : MonoBehaviour 
{
	public string collisionSound;

	private void Start () 
	{

	}
	
	private void Update () 
	{
		
	}

	private void OnCollisionEnter (Collision collision)
	{
		// Hard means squared speed above 200 (about 14.1 units per second) or impact speed above
		// 15.
		if (rigidbody.velocity.sqrMagnitude > 200f || collision.relativeVelocity.magnitude > 15f)
		{
			if (collision.collider.gameObject.name == "road" || collision.collider.gameObject.name == "Terrain")
			{
				return;
			}
			
			MasterAudio.PlaySound3DAtTransform (collisionSound, gameObject.transform);
		}
	}
}
