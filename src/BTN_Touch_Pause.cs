/*
 * On click, finds the scene's pause menu and asks it to pause the game.
 */
using UnityEngine;

public class BTN_Touch_Pause : MonoBehaviour 
{
	private void Start () 
	{
	
	}
	
	private void Update () 
	{
		
	}

	private void OnClick ()
	{
		MyPauseMenu pauseMenu = null;
		
		pauseMenu = GameObject.FindObjectOfType (typeof (MyPauseMenu)) as MyPauseMenu;
		
		pauseMenu.PauseGame (true);
	}
}
