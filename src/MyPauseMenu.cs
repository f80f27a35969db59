using UnityEngine;

/// <summary>
/// Pauses via timeScale and a panel, and handles the Resume, Restart and Exit buttons.
/// </summary>
public class MyPauseMenu : MonoBehaviour 
{
	private float savedTimeScale;
	public UIPanel panel;
	private MyUI myUI;

	private bool stateWasChanged;
	
	private RacingGameKit.Race_Progress raceProgress;

	private float startTime = 0.1f;

	public enum PauseMenuButton
	{
		Resume,
		Restart,
		Exit
	}

	private void Start () 
	{
		panel.gameObject.SetActive (false);
		Time.timeScale = 1f;
		
		myUI = gameObject.GetComponent <MyUI> ();
		raceProgress = gameObject.GetComponent <RacingGameKit.Race_Progress> ();
	}

	private void Update () 
	{
		// Runs a frame after pausing so the menu's input camera resets selection once the panel is
		// active.
		if (stateWasChanged)
		{
			//----- workaround
			UICameraMyInput inputCam = panel.gameObject.GetComponent <UICameraMyInput> ();

			if (inputCam)
			{
				inputCam.ResetSelectedObject (false);
			}

			stateWasChanged = false;
		}

		// Paused state is inferred from timeScale being zero, not from the panel.
		if (Input.GetButtonDown ("Pause"))
		{
			PauseGame (!IsGamePaused ());
		}
	}

	private void VolumeControl ()
	{
	}

	private bool IsBeginning ()
	{
		if (Time.time < startTime)
			return true;
		
		return false;
	}
	
	public void ButtonPressed (PauseMenuButton buttonType)
	{
		switch (buttonType)
		{
			case PauseMenuButton.Resume: 
				PauseGame (false);
				break;
			case PauseMenuButton.Restart:
				// Restart reloads the scene without resetting timeScale; Start sets it back to 1. The
				// audio pause of a backgrounded app is cleared here, as PauseGame (false) does.
				AudioListener.pause = false;
				Application.LoadLevel (Application.loadedLevel);
				break;
			case PauseMenuButton.Exit:
				// Unpauses first so MainMenu does not inherit a zero timeScale.
				PauseGame (false);
				Application.LoadLevel ("MainMenu");
				break;
		}
	}
	
	public void PauseGame (bool pause) //pause or resume game
	{
		// Repeat calls with the same state return early, so savedTimeScale is not overwritten with
		// zero.
		if (panel.gameObject.activeSelf == pause)
		{
			return;
		}
		
		// Pausing and resuming are both blocked once the race end panel shows.
		if (myUI.panelRaceEnd.gameObject.activeInHierarchy)
		{
			return;
		}
		
		panel.gameObject.SetActive (pause);
		
		if (raceProgress)
		{
			raceProgress.enabled = !pause;
		}
		
		if (pause)
		{
			// Saved so a slowed timescale is restored exactly on resume.
			savedTimeScale = Time.timeScale;
			Time.timeScale = 0f;
			
			stateWasChanged = true;
		}else
		{
			Time.timeScale = savedTimeScale;
			// Undoes the audio pause set when the application was backgrounded.
			AudioListener.pause = false;
		}
	}
	
	private bool IsGamePaused ()
	{
		return (Time.timeScale == 0f);
	}
	
	private void OnApplicationPause (bool pause)
	{
		if (pause)
		{
			PauseGame (pause);
			// Pauses audio even if PauseGame returned early, for example on the race end screen.
			AudioListener.pause = true;
		}else if (!panel.gameObject.activeSelf)
		{
			// No pause menu to resume from (the race end screen), so audio resumes with the app.
			AudioListener.pause = false;
		}
	}
}
