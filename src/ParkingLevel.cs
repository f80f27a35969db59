/*
 * Marker component for a parking level; its Start and Update are empty.
 */
using UnityEngine;

public class ParkingLevel : MonoBehaviour 
{
	private void Start () 
	{
	
	}
	
	private void Update () 
	{
	
	}
}
