/*
 * Runs the race HUD and the end-of-race panel for the Race_Manager on the same object. Each frame,
 * Update refreshes the NGUI labels for lap, time, position and speed, scales camera motion blur by
 * PlayerSpeed, and runs the character countdown while its flag is set. Callers reach it through
 * the IRGKUI members: CurrentCount feeds the countdown colour and text, and ShowCountdownWindow
 * and ShowWrongWayWindow set the flags that Update and processHideTimers read. PlayerSpeed is only
 * read here, so another component has to write it. RaceFinished swaps the HUD for the results
 * panel once, writes medal, best result and unlock state into the current level description held
 * by GlobalSettings, and then saves.
 */
#pragma warning disable 618
using UnityEngine;
using System.Collections.Generic;
using RacingGameKit;
using RacingGameKit.Interfaces;

/// <summary>
/// Start takes the Race_Manager from this same object, and later code uses it without checks, so
/// the component has to be present.
/// </summary>
[RequireComponent(typeof(Race_Manager))]
[AddComponentMenu("Racing Game Kit/UI/Race UI Mobile Sample")]

public class MyUI : MonoBehaviour, IRGKUI
{
	
	
	public Texture2D StartRedTexture;
	public Texture2D StartGreenTexture;
	public Texture2D StartYellowTexture;
	public Texture2D StartBlankTexture;
	public Texture2D WrongWayTexture;
	
	public string TrackName = string.Empty;
	
	
	/// <summary>
	/// Picks how the ShowCountdownWindow setter acts: Character sets _ShowCharacterCountdown
	/// directly, while Images uses the image flag with a delayed hide.
	/// </summary>
	public enum enumCoundownStyle
	{
		Character = 1,
		Images = 2
	}

	
	
	
	/// <summary>
	/// Motion blur begins above this speed. Update multiplies the excess by 0.01 and by
	/// motionBlurFactor, then caps the result at 0.15.
	/// </summary>
	public int motionBlurSpeed = 100;
	CameraMotionBlur motionBlurEffect;
	
	public float motionBlurFactor = 0.3f;

	public UILabel lblLap;
	public UILabel lblLapTime;
	public UILabel lblPosition;
	public UILabel lblSpeed;

	public UILabel lblCountdown;
	
	public GameObject wrongWay;
	
	public UIPanel panelRaceEnd;
	public UIPanel panelHUD;

	public UILabel lblEndPlace;
	public UILabel lblEndTime;
	public UILabel lblEndRecord;
	
	/// <summary>
	/// RaceFinished sets this flag and the next Update clears it, so the end panel's input
	/// selection is reset once per activation.
	/// </summary>
	bool stateWasChanged = false;

	private Race_Progress raceProgress;
	
	#region "Hide Show Public Members"
	
	public bool _ShowCharacterCountdown = false;
	public enumCoundownStyle CountdownWindowStyle = enumCoundownStyle.Character;
	
	public bool _ShowImageCountdown = false;
	/// <summary>
	/// The ShowCountdownWindow setter arms this when it is set false in Images style.
	/// processHideTimers then keeps the image on for ImageCountdownDelay more one-second steps
	/// before clearing both flags.
	/// </summary>
	private bool StartHideTimerForImageCoutdown = false;
	
	public bool _ShowResultPlacement = false;
	public bool _showResultsGrid = false;
	public bool _showSpeedResultsGrid = false;
	public bool _ShowCheckPointTimer = false;
	public bool _ShowWrongWay = false;
	public bool _ShowGoWindow = false;
	
	public bool _showRightWindow = true;
	public bool _showLeftWindow = true;
	#endregion

	#region "GUI Render Members"
	
	private Race_Manager _RaceManager;
	
	/// <summary>
	/// Taken from Race_Manager.RegisteredRacers. Update scans it for the player and uses its Count
	/// as the size of the field.
	/// </summary>
	private List<Racer_Detail> RacerList;
	private Racer_Detail PlayerDetails;

	private bool PlayerChecked = false;
	private float currentCount;

	public GUISkin UISkin;

	/// <summary>
	/// PlayerSpeed is read here for the kmh label, the motion blur and the speed trap samples, but
	/// it is never computed in this class.
	/// </summary>
	[HideInInspector]
	public float PlayerSpeed;
	[HideInInspector]
	public float PlayerSumOfSpeeds;
	/// <summary>
	/// Speed trap average. avarageSpeedTimer collects frame time up to one second, and
	/// avarageSpeedTotalTimer counts the one-second samples taken.
	/// </summary>
	private float PlayerAvarageSpeed;
	private float avarageSpeedTimer;
	private float avarageSpeedTotalTimer;

	private SpeedTrapSettings speedTrapSettings;

	private bool blnUITakeOver;
	private bool isGoShowing;

	/// <summary>
	/// processHideTimers decrements this in place, so the inspector value is used up and never
	/// restored.
	/// </summary>
	public int ImageCountdownDelay = 1;
	public int GoHideWindowDelay = 1;

	/// <summary>
	/// Step timer for processHideTimers. A step ends when the value drops below 0.1, and it is then
	/// reset to 1.
	/// </summary>
	float countdown_internal_timer = 1f;
	#endregion
	
	private void Start()
	{
		this._RaceManager = GetComponent(typeof(Race_Manager)) as Race_Manager;
		this.RacerList = this._RaceManager.RegisteredRacers;
		this.PlayerChecked = false;
		// The results panel starts hidden. RaceFinished treats its active state as the sign that
		// it has already run.
		panelRaceEnd.gameObject.SetActive (false);
		
		// This is null when the main camera has no CameraMotionBlur; Update tests it before use.
		motionBlurEffect = UnityEngine.Camera.main.GetComponent<CameraMotionBlur> ();
		raceProgress = this.gameObject.GetComponent<Race_Progress>();

		// The speed trap goal and the time challenge goal come from the checkpoint object, so
		// Race_Manager.CheckPoints must already be assigned when this runs.
		speedTrapSettings = this._RaceManager.CheckPoints.GetComponent<SpeedTrapSettings>();
	}
	
	private void Update()
	{
		//because of NGUI, when we enable panelRaceEnd from c# code, we want
		//first deactivated object(like buttons) to be selectable
		if (stateWasChanged) {
			UICameraMyInput inputCam = panelRaceEnd.gameObject.GetComponent<UICameraMyInput>();
			if (inputCam)
			{
				inputCam.ResetSelectedObject(false);
			}
			
			stateWasChanged = false;
		}
		
		if (!this.PlayerChecked)
		{
			// Retries every frame until a racer flagged IsPlayer appears. The loop does not break,
			// so if several racers are flagged, the last one in the list is kept.
			for (int i = 0; i < RacerList.Count; i++)
			{
				if (RacerList[i].IsPlayer)
				{
					this.PlayerDetails = RacerList[i];
					this.PlayerChecked = true;
				}
			}
		}

		// Colour and text are refreshed every frame while the flag is set. RenderCountdownWindow
		// clears the flag at count 0, which stops these calls.
		if (_ShowCharacterCountdown) {
			RenderCountdownWindow(0);
		}


		if (lblLap) {
			// Example: active lap 2 of 3 laps displays as Lap: 2#3.
			lblLap.text = "Lap: " + this._RaceManager.RaceActiveLap + "#" + this._RaceManager.RaceLaps;
		}


		if (lblLapTime) {
			if (this._RaceManager.RaceType == RaceTypeEnum.Circuit) {
				lblLapTime.text = "" + LevelsManager.FormatTime (this._RaceManager.TimeTotal, true);
			}
			else if (this._RaceManager.RaceType == RaceTypeEnum.TimeAttack) {
				// During the countdown, RenderCountdownWindow fills this label with the goal time
				// instead of the remaining checkpoint time.
				if (!_ShowCharacterCountdown) {
					lblLapTime.text = "Time left:\n" + LevelsManager.FormatTime(this._RaceManager.TimeNextCheckPoint, true);

				}
			}
			else if (this._RaceManager.RaceType == RaceTypeEnum.Speedtrap && !_ShowCharacterCountdown) {
				// Samples PlayerSpeed once per second after the countdown and averages the samples.
				// Example: speeds 100, 120, 140 give a sum of 360 over 3 samples, so 120 kmh.
				avarageSpeedTimer += Time.deltaTime;
				
				if (avarageSpeedTimer >= 1.0f) {
					avarageSpeedTimer = 0.0f;
					avarageSpeedTotalTimer ++;  
					
					PlayerSumOfSpeeds += PlayerSpeed;
					PlayerAvarageSpeed = PlayerSumOfSpeeds / avarageSpeedTotalTimer;
					
					Debug.Log ("PlayerSpeed: " + (int)PlayerSpeed + " PlayerSumOfSpeeds: " + (int)PlayerSumOfSpeeds + " avarageSpeedTotalTimer: " + (int)avarageSpeedTotalTimer + " PlayerAvarageSpeed: " + (int)PlayerAvarageSpeed);

					// The label changes only on sample ticks, so it can show the previous average
					// for up to one second.
					lblLapTime.text = "Goal: " + speedTrapSettings.speedTrapGoalAvarageSpeed + " kmh\n" + "Avg: " + (int)PlayerAvarageSpeed + " kmh";
				}
			}
				
		}

		if (lblPosition) {
			if (this._RaceManager.RaceType == RaceTypeEnum.Circuit) {
				if (PlayerDetails != null && RacerList != null) {
					// Example: standing 2 among 6 registered racers shows Pos: 2#6. Nothing is
					// written until the player has been found.
					lblPosition.text = "Pos: " + PlayerDetails.RacerStanding + "#" + RacerList.Count;
					
				}
			}
			else {
				// Every race type other than Circuit shows a fixed 1#1.
				lblPosition.text = "Pos: " + 1 + "#" + 1;
			}
		}
		
		
		if (lblSpeed) {
			lblSpeed.text = ""+ (int)PlayerSpeed + " kmh";
			
			
			if (motionBlurEffect && motionBlurEffect.enabled) {
				if ( PlayerSpeed > motionBlurSpeed ) {
					// Example with motionBlurSpeed 100 and factor 0.3: a speed of 120 gives 0.2 ×
					// 0.3 = 0.06, and a speed of 150 gives 0.5 × 0.3 = 0.15, which is the cap.
					float motionBlurVelocity = (PlayerSpeed - motionBlurSpeed) * 0.01f;
					motionBlurEffect.velocityScale = motionBlurVelocity * motionBlurFactor;
					
					if (motionBlurEffect.velocityScale > 0.15f) {
						motionBlurEffect.velocityScale = 0.15f;
					}
				}
				else {
					// Zeroing at or below the threshold removes blur left over from a faster
					// frame.
					motionBlurEffect.velocityScale = 0.0f;
				}
			}
		}

		if (wrongWay) {
			// Follows _ShowWrongWay every frame; ShowWrongWayWindow sets that flag.
			wrongWay.SetActive(_ShowWrongWay);
		}

		processHideTimers ();

	}//update

	/// <summary>
	/// Called every frame from Update, and does nothing until the image hide timer is armed.
	/// Example: ImageCountdownDelay 1 with the timer starting at 1 keeps the image for about 0.9 s,
	/// until the timer drops below 0.1, and hides it on the following frame.
	/// </summary>
	void processHideTimers(){

		if (StartHideTimerForImageCoutdown == true) {
			countdown_internal_timer -= Time.deltaTime;


			if (ImageCountdownDelay > 0) {  // if our delay has not been shown for the desired time span
				if (countdown_internal_timer < 0.1f) {
					ImageCountdownDelay--;
					countdown_internal_timer = 1f;  //reset so we can get another delay
				} 
				
				_ShowImageCountdown = true;   //yes show the image
			} else {  // its time to hide it
				_ShowImageCountdown = false;
				StartHideTimerForImageCoutdown = false;
			}


		}
	}

	public float CurrentCount {
		get { return currentCount; }
		set { currentCount = value; }
	}
	
	/// <summary>
	/// The getter always returns the character flag, even in Images style. In Images style, setting
	/// true shows the image at once, and setting false only arms the delayed hide.
	/// </summary>
	public bool ShowCountdownWindow {
		get { return _ShowCharacterCountdown; }
		set { 
			if (CountdownWindowStyle == enumCoundownStyle.Character) {
				_ShowCharacterCountdown = value; 
			} else {
				if (value == true) 
					_ShowImageCountdown = value; 
				else 
					StartHideTimerForImageCoutdown = true;
			} 
		}
	}

	public void ShowResultsWindow (){
	}
	
	public bool ShowPlacementWIndow {
		get { return _showRightWindow; }
		set { _showRightWindow = value; }
	}
	
	public bool ShowTimeWindow {
		get { return _showLeftWindow; }
		set { _showLeftWindow = value; }
	}
	
	public bool ShowCheckPointWindow {
		get { return _ShowCheckPointTimer; }
		set { _ShowCheckPointTimer = value; }
	}
	
	public bool ShowWrongWayWindow {
		get { return _ShowWrongWay; }
		set { _ShowWrongWay = value; }
	}
	
	/// <summary>
	/// Maps CurrentCount to the label colour and text. Example: 5, 4 and 3 are red, 2 and 1 each
	/// get their own colour, and 0 hides the label, stops Update from calling this and sets
	/// isGoShowing. Counts above 5 leave the previous text unchanged.
	/// </summary>
	private void RenderCountdownWindow (int windowID)
	{
		//Set up a countdown


		if (this._RaceManager.RaceType == RaceTypeEnum.TimeAttack) {
			
			// Shows the whole time challenge goal while counting down, because Update writes
			// TimeNextCheckPoint only after the countdown.
			lblLapTime.text = "Time left:\n" + LevelsManager.FormatTime(speedTrapSettings.timeChallangeGoal, true);
			
		}




		if (currentCount >= 3) {
			lblCountdown.color = Color.red;
		}
		else if (currentCount == 2) {
			lblCountdown.color = new Color(244.0f/255.0f, 235.0f/255.0f, 0.0f/255.0f);
		}

		if (currentCount == 1) {
			lblCountdown.color = new Color(60.0f/255.0f, 200.0f/255.0f, 60.0f/255.0f);
		}
		else if (currentCount == 0) {
			_ShowCharacterCountdown = false;
			
			isGoShowing = true;
			
			lblCountdown.enabled = false;
		}

		if (currentCount <= 5) {

			lblCountdown.text = currentCount.ToString();
		}


	}
	
	private void RenderCountDownWindowImages(int WindowID)
	{
	}
	
	private void RenderGoWindow(int windowID)
	{
		
	}
	
	private void CountDownForGoWindow()
	{
		if (isGoShowing == true) {
			countdown_internal_timer -= Time.deltaTime;
			
			
			if (GoHideWindowDelay > 0) {  // if our delay has not been shown for the desired time span
				if (countdown_internal_timer < 0.1f) {
					GoHideWindowDelay--;
					countdown_internal_timer = 1f;  //reset so we can get another delay
				} 
				_ShowGoWindow = true;   //yes show the image
			} else {  // its time to hide it
				_ShowGoWindow = false;
				isGoShowing = false;
			}
		}
	}
	
	private void RenderCheckPointTimer(int windowID)
	{
	}
	
	private void RenderWrongWayWindow(int windowID)
	{
	}


	
	/// <summary>
	/// Swaps the panels and disables Race_Progress. Results are written into the current level
	/// description for the active difficulty only when GlobalSettings exists; without it, only the
	/// panels change.
	/// </summary>
	public void RaceFinished (string RaceType)
	{
		if (panelRaceEnd.gameObject.activeInHierarchy)						//WE GET HERE MORE THEN ONE TIME so we activate the surface only the filrst time
			return;
		
		stateWasChanged = true;
		
		panelRaceEnd.gameObject.SetActive(true);
		panelHUD.gameObject.SetActive(false);
		
		if (raceProgress) {
			raceProgress.enabled = false;
		}
		
		// Hidden by default; each race type branch enables it only when a new best is stored.
		lblEndRecord.enabled = false;
		
		if (GlobalSettings.Instance) {
			int currentLevel = GlobalSettings.Instance.levelsManager.currentLevel;
			PlayerSettingsMy.Difficulty difficulty = GlobalSettings.Instance.playerSettings.currentDifficulty;
			// medal, bestTime and isUnlocked are arrays indexed by the integer value of the
			// difficulty.
			LevelDescription currentLevelDescription = GlobalSettings.Instance.levelsManager.currentLevelDescriptions[currentLevel];
			
			// Save results
			if (this._RaceManager.RaceType == RaceTypeEnum.Circuit) {
				//default case
				if (PlayerDetails.RacerStanding == 1)
				{
					// Only standings 1 to 4 get an ordinal; the " Place" suffix below is appended
					// in every case.
					lblEndPlace.text = "1st";
				}
				else if (PlayerDetails.RacerStanding == 2)
				{
					lblEndPlace.text = "2nd";
				}
				else if (PlayerDetails.RacerStanding == 3)
				{
					lblEndPlace.text = "3rd";
				}
				else if (PlayerDetails.RacerStanding == 4)
				{
					lblEndPlace.text = "4th";
				}
				
				lblEndPlace.text += " Place";
				lblEndTime.text = "Race Time: " + LevelsManager.FormatTime(_RaceManager.TimeTotal, true);
				
				// Fourth place records no medal. Otherwise medal keeps the best standing reached,
				// where lower is better and 0 means none yet. Example: with 3 stored, finishing
				// 2nd stores 2, while finishing 3rd leaves it unchanged.
				if (PlayerDetails.RacerStanding == 4)
				{
				}
				else
				{
					//gold
					if ((int)PlayerDetails.RacerStanding < currentLevelDescription.medal[(int)difficulty] ||
					    currentLevelDescription.medal[(int)difficulty] == 0)
					{
						currentLevelDescription.medal[(int)difficulty] = (int)PlayerDetails.RacerStanding;
					}
				}

				//update local record data:
				if (currentLevelDescription.bestTime[(int)difficulty] == 0.0f || 
				    this._RaceManager.TimeTotal < currentLevelDescription.bestTime[(int)difficulty]) {
					// For circuits, bestTime is a race time where lower is better and 0.0 means
					// none. Example: with 95.2 stored, finishing in 90.0 replaces it and shows the
					// record label.
					currentLevelDescription.bestTime[(int)difficulty] = this._RaceManager.TimeTotal;
					lblEndRecord.enabled = true;
				}
				
				//next unlocked
				if (PlayerDetails.RacerStanding <= 3) {
					// A top-three finish unlocks all three difficulty slots of the next level. The
					// bound check keeps the last level from indexing past the list.
					if (currentLevel < (GlobalSettings.Instance.levelsManager.currentLevelDescriptions.Count - 1)) {
						for (int i = 0; i <= 2; i++) {
							GlobalSettings.Instance.levelsManager.currentLevelDescriptions[currentLevel + 1].isUnlocked[i] = true;
						}
					}
				}
			}
			else if (this._RaceManager.RaceType == RaceTypeEnum.TimeAttack) {
				// In time attack, the remaining checkpoint time is the result: a value above zero
				// means the player finished in time.
				float timeChallangeFinal = this._RaceManager.TimeNextCheckPoint;
				
				if (timeChallangeFinal > 0.0f) {
					//completed (so we saved) = gold medal:
					currentLevelDescription.medal[(int) difficulty] = 1;
					
					//update local record data:
					if (currentLevelDescription.bestTime[(int)difficulty] == 0.0f || 
					    timeChallangeFinal > currentLevelDescription.bestTime[(int)difficulty])
					{
						// Here bestTime stores the time left, so a larger value replaces it.
						currentLevelDescription.bestTime[(int)difficulty] = timeChallangeFinal;
						lblEndRecord.enabled = true;
					}
					
					//	next level unlocked
					if (currentLevel < (GlobalSettings.Instance.levelsManager.currentLevelDescriptions.Count - 1)) {
						for (int i = 0; i <= 2; i++) {
							GlobalSettings.Instance.levelsManager.currentLevelDescriptions[currentLevel + 1].isUnlocked[i] = true;
						}
					}
					
					
					lblEndPlace.text = "Congratulations!";
					lblEndTime.text = "Time Left: " + LevelsManager.FormatTime(timeChallangeFinal, true);
				}
				else {
					lblEndPlace.text = "Time is up!";
					lblEndTime.text = string.Empty;
				}
			}

			else if (this._RaceManager.RaceType == RaceTypeEnum.Speedtrap ) {			
				lblEndPlace.text = string.Empty;
				// The speed trap result is the one-second sample average built in Update, compared
				// against the goal from SpeedTrapSettings.
				lblEndTime.text = "Goal: " + speedTrapSettings.speedTrapGoalAvarageSpeed + " kmh" + " Avg: " + (int)PlayerAvarageSpeed + " kmh";
				
				//Check if the player passed
				if (PlayerAvarageSpeed >= speedTrapSettings.speedTrapGoalAvarageSpeed)
				{
					currentLevelDescription.medal[(int) difficulty] = 1;
					
					if (currentLevelDescription.bestTime[(int) difficulty] == 0.0f || PlayerAvarageSpeed > currentLevelDescription.bestTime[(int) difficulty])
					{
						// For speed trap levels, bestTime holds an average speed, where higher is
						// better.
						currentLevelDescription.bestTime[(int) difficulty] = PlayerAvarageSpeed;
						lblEndRecord.enabled = true;
					}
					
					if (currentLevel < (GlobalSettings.Instance.levelsManager.currentLevelDescriptions.Count - 1))
					{
						for (int i = 0; i <= 2; i++)
						{
							GlobalSettings.Instance.levelsManager.currentLevelDescriptions[currentLevel + 1].isUnlocked[i] = true;
						}
					}
					
					lblEndPlace.text = "Congratulations!";
				}
				else
				{
					lblEndPlace.text = "You were not\n" + "fast enough";
					
					if (currentLevelDescription.bestTime[(int) difficulty] == 0.0f)
					{
						// A failed run fills bestTime only when it is still 0.0. It never changes
						// an existing value and does not touch the medal.
						currentLevelDescription.bestTime[(int) difficulty] = PlayerAvarageSpeed;
					}
				}
			}
			
			// Saves after every race type, failed runs included.
			GlobalSettings.Instance.levelsManager.Save();
		}
	}
	
	public void PlayerCheckPointPassed (CheckPointItem PassedCheckPointItem)
	{
	}
}
