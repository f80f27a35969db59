/*
 * Freezes the rigidbody's vertical position after three seconds. It then frees the rigidbody again
 * for another three seconds whenever its height changes by 0.5 or more between two frames.
 */
using UnityEngine;

public class BlockY : MonoBehaviour 
{
	private Rigidbody rigidBody;
	private float timer = 0;
	private Vector3 previousPos = Vector3.zero;
	private float delta = 0.5f;

	private void Start () 
	{
		rigidBody = GetComponent <Rigidbody> ();

		previousPos = rigidBody.position;

		timer = 3.0f;
	}
	
	private void Update () 
	{
		if (timer > 0)
		{
			timer -= Time.deltaTime;

			if (timer <= 0)
			{
				timer = 0;

				rigidBody.constraints = RigidbodyConstraints.FreezePositionY;
			}
		}
		else
		if (Mathf.Abs (previousPos.y - rigidBody.position.y) >= delta)
		{
			timer = 3.0f;

			rigidBody.constraints = RigidbodyConstraints.None;
		}

		// Updated every frame, so the check compares consecutive frames only.
		previousPos = rigidBody.position;
	}
}
