/*
 * Drives the level select screen. A static index into the levels manager's current level list is
 * stepped and clamped. That level is then drawn into the icon, lock, medal, best-record and
 * race-type widgets for the difficulty stored in the player settings. The difficulty checkboxes
 * write that setting and call Refresh, which redraws through ChangeLevel(int). RefreshDifficulty
 * checks the box for the stored difficulty and then redraws. ChangeLevel(int) also records the
 * shown level as the levels manager's current level.
 */
using UnityEngine;

public class LevelSelectManager : MonoBehaviour 
{
	/// <summary>
	/// Static, so the index keeps its value between visits to this screen; ChangeLevel(bool) keeps
	/// it within 0 to Count-1.
	/// </summary>
	public static int currentLevel = 0;

	public UISprite spriteIcon;
	public GameObject spriteLock;
	public UISprite spriteMedal;
	public UILabel lblName;
	public UILabel lblBestTime;
	public UILabel lblLockedInfo;
	public UILabel lblRaceType;

	public UICheckbox boxEasy;
	public UICheckbox boxMedium;
	public UICheckbox boxHard;

	public GameObject btnStart;
	public GameObject btnStart_2;
	
	public BTN_ChangeLevel buttonNext;
	public BTN_ChangeLevel buttonPrev;

	private void Start () 
	{
		RefreshDifficulty ();
	}
	
	private void OnEnable()
	{
		// Subscribed on enable and removed on disable, so a disabled screen receives no swipe
		// callbacks.
		Gesture.onSwipeE += OnSwipe;
	}
	
	private void OnDisable()
	{
		Gesture.onSwipeE -= OnSwipe;
	}

	private void Update () 
	{
		
	}

	private void OnClick()
	{
		// A Unity object tests true whenever buttonNext is assigned, so a click steps forward then
		// and backward only when it is unassigned.
		ChangeLevel (buttonNext?true:false);
	}

	public void ChangeLevel (bool next)
	{
		if (next)
			currentLevel ++;
		else
			currentLevel --;
	
		// Clamp example with 5 levels: stepping forward from 4 gives 5, which is set back to 4;
		// stepping back from 0 gives -1, which becomes 0.
		if (currentLevel >= GlobalSettings.Instance.levelsManager.currentLevelDescriptions.Count)
			currentLevel = GlobalSettings.Instance.levelsManager.currentLevelDescriptions.Count-1;

		if (currentLevel < 0)
			currentLevel = 0;

		RefreshDifficulty ();
	}

	public void ChangeLevel (int levelNumber)
	{
		// levelNumber must be a valid index into the current list; nothing here checks the bounds.
		LevelDescription levelDesc = GlobalSettings.Instance.levelsManager.currentLevelDescriptions [levelNumber];
		PlayerSettingsMy.Difficulty diff = GlobalSettings.Instance.playerSettings.currentDifficulty;

		lblName.text = levelDesc.name;
		spriteIcon.atlas = levelDesc.iconAtlas;
		spriteIcon.spriteName = levelDesc.isNightLevel? levelDesc.iconNameNight : levelDesc.iconName;

		// Lock, medal and record values are all indexed by the difficulty's integer value, so each
		// difficulty has its own unlock state, medal and best result.
		spriteLock.gameObject.SetActive (!levelDesc.isUnlocked [(int) diff]);
		lblLockedInfo.gameObject.SetActive (!levelDesc.isUnlocked [(int) diff]);

		btnStart.SetActive (levelDesc.isUnlocked [(int) diff] );
		btnStart_2.SetActive (levelDesc.isUnlocked [(int) diff] );

		lblLockedInfo.text = "Get cup in previous race to unlock";

		// Medal 0 hides the sprite, and 1 to 3 choose the matching sprite. Any other positive
		// value shows the sprite with its previous name.
		spriteMedal.gameObject.SetActive (levelDesc.medal[(int) diff] > 0);

		switch (levelDesc.medal[(int) diff])
		{
			case 1: 
				spriteMedal.spriteName = "p1_fin";
				break;
			case 2: 
				spriteMedal.spriteName = "p2_fin";
				break;
			case 3: 
				spriteMedal.spriteName = "p3_fin";
				break;
		}

		if (levelDesc.raceType == LevelDescription.RaceType.SPEED_TRAP)
		{
			// Speed-trap levels keep their top speed in bestTime; the cast truncates, so 187.9
			// shows as 187 kmh.
			lblBestTime.text = "Highest Speed: " + ((int) levelDesc.bestTime [(int) diff]) + " kmh";
			lblRaceType.text = "Speed Challange";
			lblRaceType.color = new Color (205.0f/255.0f, 135.0f/255.0f, 1f);
		}else if (levelDesc.raceType == LevelDescription.RaceType.TIME_ATTACK)
		{
			// Time attack and every other race type share this time formatting and differ only in
			// caption and colour.
			lblBestTime.text = "Best Time: " + LevelsManager.FormatTime (levelDesc.bestTime [(int) diff], true, 2);
			lblRaceType.text = "Time Challange";
			lblRaceType.color = new Color (45.0f/255.0f, 230.0f/255.0f, 1f);
		}else
		{
			lblBestTime.text = "Best Time: " + LevelsManager.FormatTime (levelDesc.bestTime [(int) diff], true, 2);
			lblRaceType.text = "Standard Race";
			lblRaceType.color = new Color (1f, 170.0f/255.0f, 15.0f/255.0f);
		}

		// Records the displayed level as the levels manager's chosen level.
		GlobalSettings.Instance.levelsManager.currentLevel = levelNumber;

		// The arrows use the static currentLevel, which is the value Refresh passes in. At either
		// end the remaining arrow takes UI selection, so focus is not left on a hidden button.
		// With one level, index 0 matches this first branch, so only the next arrow shows.
		if (currentLevel == 0)
		{
			buttonPrev.gameObject.SetActive (false);
			buttonNext.gameObject.SetActive (true);
			UICamera.selectedObject = buttonNext.gameObject;
		} else if (currentLevel == GlobalSettings.Instance.levelsManager.currentLevelDescriptions.Count-1)
		{
			buttonNext.gameObject.SetActive (false);
			buttonPrev.gameObject.SetActive (true);
			UICamera.selectedObject = buttonPrev.gameObject;
		}else
		{
			buttonNext.gameObject.SetActive (true);
			buttonPrev.gameObject.SetActive (true);
		}
	}

	private void OnActivateEasy (bool isActive)
	{	
		// Only the call with true acts, so a box being unchecked changes nothing.
		if (isActive)
		{
			GlobalSettings.Instance.playerSettings.currentDifficulty = PlayerSettingsMy.Difficulty.EASY;
			Refresh ();

			Debug.Log ("Activate Easy");
		}
	}

	private void OnActivateMedium (bool isActive)
	{
		if (isActive)
		{
			GlobalSettings.Instance.playerSettings.currentDifficulty = PlayerSettingsMy.Difficulty.MEDIUM;
			Refresh ();

			Debug.Log ("Activate Medium");
		}
	}

	private void OnActivateHard (bool isActive)
	{
		if (isActive)
		{
			GlobalSettings.Instance.playerSettings.currentDifficulty = PlayerSettingsMy.Difficulty.HARD;
			Refresh ();

			Debug.Log ("Activate Hard");
		}
	}

	public void Refresh ()
	{
		ChangeLevel (currentLevel);
	}

	public void RefreshDifficulty ()
	{
		switch (GlobalSettings.Instance.playerSettings.currentDifficulty)
		{
			// Only the box for the stored difficulty is checked; the others are not touched here.
			case PlayerSettingsMy.Difficulty.EASY: boxEasy.isChecked = true; break;
			case PlayerSettingsMy.Difficulty.MEDIUM: boxMedium.isChecked = true; break;
			case PlayerSettingsMy.Difficulty.HARD: boxHard.isChecked = true; break;
		}

		// Redraws whether or not checking the box raised its own callback.
		Refresh ();
	}

	private void OnSwipe (SwipeInfo info)
	{
	}
}
