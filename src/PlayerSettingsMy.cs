/*
 * Keeps the local player's car color, difficulty and controller choice, and Save and Load map the
 * first two to PlayerPrefs. It also runs a countdown that shows the rate popup every
 * rateMyAppFrequency calls until the player answers for good.
 */
using UnityEngine;

public class PlayerSettingsMy : MonoBehaviour
{
	public int carTextureID = 0;   // Current color id for the local player    
	
	public CarsPackage carsPackage;
	
	public enum RateMyAppAnswer { RATE_NOW, ASK_LATER, NO_THANKS }
	public enum Difficulty { EASY, MEDIUM, HARD }
	public enum ControllerType { KEYBOARD, TOUCH, KEYBOARD_MOUSE }
	
	public ControllerType currentController = ControllerType.TOUCH;
	
	public Difficulty currentDifficulty = Difficulty.EASY;
	
	[HideInInspector]
	public bool wasInTrackScene = false;
	
	[HideInInspector]
	public bool firstMenuEnter = true;
	
	// Rate My App
	public int rateMyAppFrequency = 4;
	[HideInInspector]
	public int rateMyAppCounter = 4;
	public string appIdIOS = string.Empty;
	public string appIdBlackberry = string.Empty;
	public string appIdGooglePlay = string.Empty;
	
	
	// Use this for initialization
	void Start ()
	{
		// Overrides whatever controller the inspector set.
		currentController = ControllerType.KEYBOARD;
		
		rateMyAppCounter = PlayerPrefs.GetInt("rateMyAppCounter", 4);
		if(!GlobalSettings.Instance.isFinal)
		{
			// Non-final builds ignore the saved counter and restart at 4.
			rateMyAppCounter = 4;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void Save ()
	{
		PlayerPrefs.SetInt("carTextureID", carTextureID);
		PlayerPrefs.SetInt("currentDifficulty", (int)currentDifficulty);
	}
	
	public void Load ()
	{
		carTextureID = PlayerPrefs.GetInt("carTextureID", 0);
		currentDifficulty = (Difficulty)PlayerPrefs.GetInt("currentDifficulty", (int)Difficulty.EASY);
	}
	
	public void Reset()
	{
		carTextureID = 0;
		
		Save();
	}

	public void RateMyAppShow ()
	{
		// Negative value means rate my app was clicked or no thanks have been pressed
		if(rateMyAppCounter < 0)
		{
			return;
		}
		
		// With the counter at 4, the fourth call reaches 0, shows the popup and refills the
		// counter from rateMyAppFrequency.
		rateMyAppCounter--;
		if(rateMyAppCounter == 0)
		{
			rateMyAppCounter = rateMyAppFrequency;
			Debug.Log("RateMyAppShow()");
			PopupManager.Instance.ShowPopup(PopupManager.PopupType.RATE_MY_APP, true);
		}
	}
	
	private void onRatePopUpClose(CEvent e)
	{
	}
	
	public void RateMyApp(RateMyAppAnswer buttonType)
	{
		if(buttonType == RateMyAppAnswer.RATE_NOW)
		{
			rateMyAppCounter = -1;
			PlayerPrefs.SetInt("rateMyAppCounter", rateMyAppCounter);
		}
		else if(buttonType == RateMyAppAnswer.ASK_LATER)
		{
			// Ask later only refills the in-memory counter and leaves the saved value untouched,
			// so the next Start reloads that value.
			rateMyAppCounter = rateMyAppFrequency;
		}
		else if(buttonType == RateMyAppAnswer.NO_THANKS)
		{
			// -1 is persisted, so later RateMyAppShow calls return at once, in final builds even
			// after a restart.
			rateMyAppCounter = -1;
			PlayerPrefs.SetInt("rateMyAppCounter", rateMyAppCounter);
		}
	}
	
}
