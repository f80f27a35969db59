/*
 * Runs a loading screen as a state machine advanced in Update. StartLoading stores the scene name,
 * enters PRELOADING and switches the menu to its loading state. The next frame moves to LOADING,
 * which shows stream progress until the scene can be loaded. BUTTON then waits for any key, loads
 * the scene and stays in INITIALIZING. Awake stores the latest instance for the Instance property.
 */
using UnityEngine;

public class LoadingManager : MonoBehaviour 
{
	public enum LoadingState { NOTHING, PRELOADING, LOADING, BUTTON, INITIALIZING };

	[HideInInspector]
	public string chosenLevel = "FirstLevel";

	private LoadingState loadingState;

	private static LoadingManager instance = null;

	private float timer;

	public UILabel percentLabel;

	public ActiveOnController panelTouch;
	public ActiveOnController panelGamepad;
	public ActiveOnController panelKeyboard;

	private AsyncOperation async;

	private LoadingManager ()
	{
	}

	private void Start () 
	{

	}
	
	private void Update () 
	{
		if (loadingState == LoadingState.PRELOADING)
		{			
			loadingState = LoadingState.LOADING;

			panelTouch.UpdateVisibility ();
			panelGamepad.UpdateVisibility ();

			timer = 7.0f;
		} else if (loadingState == LoadingState.LOADING)
		{			
			if (percentLabel)
			{
				// Progress 0.456 shows as "Loading: 45%" because the cast truncates.
				percentLabel.text = "Loading: " + (int) (Application.GetStreamProgressForLevel (chosenLevel) * 100.0f) + "%";
			}

			if (Application.CanStreamedLevelBeLoaded (chosenLevel)) 
			{
				loadingState = LoadingState.BUTTON;
				if (percentLabel)
					percentLabel.text = "Press any key to continue";
			}

			timer -= Time.deltaTime;
		}
		else if (loadingState == LoadingState.BUTTON)
		{
			if (Input.anyKeyDown)
			{
				// The state changes first, so later key presses do not load the scene again.
				loadingState = LoadingState.INITIALIZING;
				if (percentLabel)
					percentLabel.text = "Initializing...";
				Application.LoadLevel (chosenLevel);
			}
		}
		else if (loadingState == LoadingState.INITIALIZING)
		{

		}
	}

	public void StartLoading (string levelName)
	{
		chosenLevel = levelName;
		loadingState = LoadingState.PRELOADING;

		panelTouch.UpdateVisibility ();
		panelGamepad.UpdateVisibility ();
		panelKeyboard.UpdateVisibility ();

		MenuManager.Instance.ChangeState (MenuManager.MenuState.LOADING);
	}
	
	public static LoadingManager Instance 
	{
		get 
		{			
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
	}
}
