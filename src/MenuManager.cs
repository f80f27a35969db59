/*
 * Drives the menu screens as a state machine in which each MenuState owns one panel in gamePanels.
 * ChangeState hides the old panel, shows the new one and toggles the sponsor and background
 * panels, and for car select it moves the main camera with iTween. Start hides every panel and
 * picks the first state from player flags reached through GlobalSettings.Instance. After each
 * change, the next Update resets the selected object on the new panel when no popup is open.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
	
	public enum MenuState {
		MAIN_MENU,
		CREDITS,
		OPTIONS,
		LEVEL_SELECT,
		LOADING,
		CAR_SELECT,
		DIFFICULTY,
		WELCOME,
		CONTROLLER,
		RUS_RESET,
		PRELOADER,
		
		UNKNOWN
	}
	
	[HideInInspector]
	public MenuState currentState = MenuState.UNKNOWN;
	
	public LevelSelectManager levelSelectManager;
	public UIPanel sponsorPanel;
	public UIPanel backgroundPanel;
	
	/// <summary>
	/// One slot per state before UNKNOWN, indexed by the state's int value; Start and ChangeState
	/// expect every slot to be filled.
	/// </summary>
	public UIPanel[] gamePanels = new UIPanel[(int)MenuState.UNKNOWN];
	
	public Vector3 mainCameraPos = Vector3.zero;
	public Vector3 mainCameraRot = Vector3.zero;
	public float mainCameraSpeed;
	
	public Vector3 carCameraPos = Vector3.zero;	
	public Vector3 carCameraRot = Vector3.zero;
	public float carCameraSpeed;
	
	//----------------------------
	// Singleton implementation
	//----------------------------
	private MenuManager () {}
	
	private static MenuManager instance = null;
	public static MenuManager Instance {
		get { return instance; }
	}
	
	void Awake()
	{
		// Each Awake overwrites the static reference, so the last menu to wake is the one
		// returned.
		instance = this;
	}
	//----------------------------
	
	void Start()
	{
		// Disable all panels...
		for (int i = 0; i < (int)MenuState.UNKNOWN; i++) {
	         gamePanels [i].gameObject.SetActive (false);
        }
		
		// Go to last menu
		int welcomeShown = PlayerPrefs.GetInt("welcomeSeen", 0);
		
		// The preloader appears only on the first menu entry of a final build, and clearing the
		// flag keeps later entries from showing it again.
		if(GlobalSettings.Instance.playerSettings.firstMenuEnter && GlobalSettings.Instance.isFinal)
		{
			ChangeState(MenuState.PRELOADER);
			GlobalSettings.Instance.playerSettings.firstMenuEnter = false;
		}
		else
		{
			// Returning from a track goes to level select and counts toward the rate prompt.
			if(GlobalSettings.Instance.playerSettings.wasInTrackScene)
			{
				ChangeState(MenuState.LEVEL_SELECT);
				GlobalSettings.Instance.playerSettings.RateMyAppShow();
			}
			else
			{
				ChangeState(MenuState.MAIN_MENU);
			}
		}
	}
	
	/// <summary>
	/// Set by ChangeState and consumed by the next Update, so the selection reset runs after the
	/// new panel is active.
	/// </summary>
	bool stateWasChanged = false;
	
	void Update()
	{
		if(stateWasChanged == true)
		{
			if(PopupManager.Instance.IsAnyVisible() == false)
			{
				UICameraMyInput panelUiCameraInput = gamePanels[(int)currentState].gameObject.GetComponent<UICameraMyInput>();
				if(panelUiCameraInput)
				{
					panelUiCameraInput.ResetSelectedObject(false);
				}
			}
			
			// Cleared even when a popup blocked the reset, so that reset is skipped rather than
			// deferred.
			stateWasChanged = false;
		}
	}
	
	public void ChangeState(MenuState nextState)
	{
		if(nextState == MenuState.MAIN_MENU)
		{
			// From car select
			if(currentState == MenuState.CAR_SELECT)
			{
				// The camera tweens back only when leaving car select; other ways into the main
				// menu leave it where it is.
				iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position", mainCameraPos, "time", mainCameraSpeed, "isLocal", true));
				iTween.RotateTo(Camera.main.gameObject, iTween.Hash("rotation", mainCameraRot, "time", mainCameraSpeed, "isLocal", true));
			}
			
			// Back triggered from welcome or credits
			PlayerPrefs.SetInt("welcomeSeen", 1);
			
			sponsorPanel.gameObject.SetActive(true);
			backgroundPanel.gameObject.SetActive(false);
			
		}
		else if(nextState == MenuState.CREDITS)
		{
			sponsorPanel.gameObject.SetActive(true);
			backgroundPanel.gameObject.SetActive(true);
		
			// Outside final builds, opening the credits also counts toward the rate prompt.
			if(!GlobalSettings.Instance.isFinal)
			{
				GlobalSettings.Instance.playerSettings.RateMyAppShow ();
			}
		}
		else if(nextState == MenuState.LOADING)
		{
			sponsorPanel.gameObject.SetActive(true);
			backgroundPanel.gameObject.SetActive(true);
		}
		else if(nextState == MenuState.CAR_SELECT)
		{
			// Animate camera to car position
			iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position", carCameraPos, "time", carCameraSpeed, "isLocal", true));
			iTween.RotateTo(Camera.main.gameObject, iTween.Hash("rotation", carCameraRot, "time", carCameraSpeed, "isLocal", true));
			
			sponsorPanel.gameObject.SetActive(true);
			backgroundPanel.gameObject.SetActive(false);
		}
		else if(nextState == MenuState.LEVEL_SELECT)
		{
			levelSelectManager.RefreshDifficulty();

			sponsorPanel.gameObject.SetActive(true);
			backgroundPanel.gameObject.SetActive(true);
		}
		else if(nextState == MenuState.DIFFICULTY)
		{
			sponsorPanel.gameObject.SetActive(true);
			backgroundPanel.gameObject.SetActive(true);
		}
		else if(nextState == MenuState.OPTIONS)
		{
			sponsorPanel.gameObject.SetActive(true);
			backgroundPanel.gameObject.SetActive(true);
		}
		else if(nextState == MenuState.WELCOME)
		{
			sponsorPanel.gameObject.SetActive(true);
			backgroundPanel.gameObject.SetActive(true);
		}
		else if(nextState == MenuState.CONTROLLER)
		{
			sponsorPanel.gameObject.SetActive(true);
			backgroundPanel.gameObject.SetActive(true);
		}
		else if(nextState == MenuState.RUS_RESET)
		{
			sponsorPanel.gameObject.SetActive(true);
			backgroundPanel.gameObject.SetActive(true);
		}
		else if(nextState == MenuState.PRELOADER)
		{
			sponsorPanel.gameObject.SetActive(false);
			backgroundPanel.gameObject.SetActive(false);
		}
		else
		{
			// UNKNOWN lands here and hides both panels.
			sponsorPanel.gameObject.SetActive(false);
			backgroundPanel.gameObject.SetActive(false);
		}
		
		// Disable previous panel
		if(currentState != MenuState.UNKNOWN)
		{
	        // Switching to the current state hides and then reshows the same panel, so it stays
	        // active.
	        gamePanels[(int)currentState].gameObject.SetActive (false);
		}
		
		// Enable new panel
		if(nextState != MenuState.UNKNOWN)
		{
        	gamePanels[(int)nextState].gameObject.SetActive (true);
		}
		
        currentState = nextState;
		
		stateWasChanged = true;
    }
}
