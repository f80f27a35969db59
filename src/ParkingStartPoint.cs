/*
 * Marker component for a start point; its Start and Update are empty.
 */
using UnityEngine;

public class ParkingStartPoint : MonoBehaviour 
{
	private void Start () 
	{
	
	}
	
	private void Update () 
	{
	
	}
}
