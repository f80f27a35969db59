/*
 * When the object awakes, copies the braking speeds and road widths set in the inspector onto the
 * WayPointItem on the same object.
 */
using UnityEngine;
using RacingGameKit;

public class WaypointSettings : MonoBehaviour {

	private WayPointItem wayPointItem;
	
	public float softBrakeSpeed;
	public float hardBrakeSpeed;
	public bool seperatedWiders;
	public float leftWide = 5.0f;
	public float rightWide = 5.0f;
	
	// Use this for initialization
	void Awake () {
		// Runs in Awake, so the values are in place before other components' Start. The object
		// needs a WayPointItem.
		wayPointItem = gameObject.GetComponent<WayPointItem>();
		wayPointItem.SoftBrakeSpeed = softBrakeSpeed;
		wayPointItem.HardBrakeSpeed = hardBrakeSpeed;
		wayPointItem.SeperatedWiders = seperatedWiders;
		wayPointItem.RightWide = rightWide;
		wayPointItem.LeftWide = leftWide;
		
	}	
	
	// Update is called once per frame
	void Update () {}
}
