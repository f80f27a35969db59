/*
 * Forwards a click to the scene's pause menu, passing the button type chosen in the Inspector.
 */
using UnityEngine;

public class BTN_PauseMenu : MonoBehaviour 
{
	private MyPauseMenu pauseMenu;

	public MyPauseMenu.PauseMenuButton buttonType;

	private void Start () 
	{
		// Looked up once here; OnClick expects a pause menu to exist.
		pauseMenu = GameObject.FindObjectOfType (typeof (MyPauseMenu)) as MyPauseMenu;
	}
	
	private void Update () 
	{
	
	}

	private void OnClick ()
	{
		pauseMenu.ButtonPressed (buttonType);
	}
}
