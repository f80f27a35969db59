using UnityEngine;

/// <summary>
/// Holds the car model shown on the car-select screen.
/// </summary>
public class CarMenuManager : MonoBehaviour 
{
	public GameObject carMenu;
}
