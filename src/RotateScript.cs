/*
 * Orbits the parent's position about the downward axis at speed degrees per second.
 */
using UnityEngine;

public class RotateScript : MonoBehaviour 
{
	public float lapTime;
	public float speed;

	void Start () 
	{
	}
	
	void Update () 
	{
		transform.RotateAround (transform.parent.position, new Vector3 (0, -1, 0), speed * Time.deltaTime);
	}
}
