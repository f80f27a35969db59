/*
 * Inspector-set bundle of a player car, three AI car slots and a menu name.
 */
using UnityEngine;

public class CarsPackage : MonoBehaviour 
{
	public GameObject playerCar;
	public GameObject [] aiCars = new GameObject[3];

	public string carMenuName = string.Empty;

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
}
