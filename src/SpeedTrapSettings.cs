using UnityEngine;

/// <summary>
/// Per-track goal values; this component only stores them for the inspector.
/// </summary>
public class SpeedTrapSettings : MonoBehaviour {

	public float timeChallangeGoal; //how quickly player has to reach the goal
	public float speedTrapGoalAvarageSpeed; //how fast player has to drive
	
	// Use this for initialization
	void Start () {	}
	
	// Update is called once per frame
	void Update () {}
}
