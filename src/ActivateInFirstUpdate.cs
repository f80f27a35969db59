/*
 * Each frame, sets its own GameObject active when it is marked inactive.
 */
using UnityEngine;

public class ActivateInFirstUpdate : MonoBehaviour 
{
	private void Start () 
	{
	
	}
	
	private void Update () 
	{
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive (true);
		}
	}
}
