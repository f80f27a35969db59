/*
 * Holds two inspector-filled level lists and picks one as the active list, along with per-level
 * unlock flags, medals and best times for each difficulty. Load calls InitLevels to pick, sort and
 * prune that list, then restores progress from PlayerPrefs by list position. Save writes the same
 * keys back, and Reset clears progress and then saves. Start trims the list for demo builds and
 * unlocks everything outside final builds, using flags read from GlobalSettings.Instance.
 * FormatTime is a static helper that turns seconds into minutes, seconds and hundredths text.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LevelsManager : MonoBehaviour
{
	public int currentLevel = 0;
    /// <summary>
    /// InitLevels selects a list only for 1 or 2; any other value leaves currentLevelDescriptions
    /// as it was.
    /// </summary>
    public int currentLevelDescription = 1; // 1 or 2
	public List<LevelDescription> levelDescriptions = new List<LevelDescription>();
	public List<LevelDescription> levelDescriptions_2 = new List<LevelDescription>();
	/// <summary>
	/// Refers to one of the two lists above rather than a copy, so sorting, pruning or trimming it
	/// changes that list too.
	/// </summary>
	public List<LevelDescription> currentLevelDescriptions;
	
	
	void Awake()
	{
	}
	
	void Start()
	{
		if(GlobalSettings.Instance.isDemo)
		{
			// Keeps only the first two levels of the sorted list.
			currentLevelDescriptions.RemoveRange(2, currentLevelDescriptions.Count - 2);
		}
		
		if(!GlobalSettings.Instance.isFinal)
		{
			UnlockAll();
		}
		
	}
	
	void Update()
	{
	}
	
	// Level description
	public LevelDescription GetLevelDescription(int levelNumber)
	{
		// Only an index at or past Count is caught; it logs an error and returns null.
		if(currentLevelDescriptions.Count <= levelNumber)
		{
			Debug.LogError("Level not found: " + levelNumber);
			return null;
		}
		
		return currentLevelDescriptions[levelNumber];
	}
	
	public LevelDescription GetCurrentLevel()
	{
		return GetLevelDescription(currentLevel);
	}
	
	public void Save()
	{
		for(int i = 0; i < currentLevelDescriptions.Count; i++)
		{
			LevelDescription currentLevel = currentLevelDescriptions[i];
			// Keys follow list position, not id, so the third entry writes level_2_medalHard.
			// Reordering or removing levels shifts which saved data each level receives.
			string keyPrefix = "level_" + i + "_";
			
			PlayerPrefs.SetInt(keyPrefix + "isUnlockedEasy", currentLevel.isUnlocked[(int)PlayerSettingsMy.Difficulty.EASY] == true ? 1 : 0);
			PlayerPrefs.SetInt(keyPrefix + "isUnlockedMedium", currentLevel.isUnlocked[(int)PlayerSettingsMy.Difficulty.MEDIUM] == true ? 1 : 0);
			PlayerPrefs.SetInt(keyPrefix + "isUnlockedHard", currentLevel.isUnlocked[(int)PlayerSettingsMy.Difficulty.HARD] == true ? 1 : 0);
			
			PlayerPrefs.SetInt(keyPrefix + "medalEasy", currentLevel.medal[(int)PlayerSettingsMy.Difficulty.EASY]);
			PlayerPrefs.SetInt(keyPrefix + "medalMedium", currentLevel.medal[(int)PlayerSettingsMy.Difficulty.MEDIUM]);
			PlayerPrefs.SetInt(keyPrefix + "medalHard", currentLevel.medal[(int)PlayerSettingsMy.Difficulty.HARD]);
			
			PlayerPrefs.SetFloat(keyPrefix + "bestTimeEasy", currentLevel.bestTime[(int)PlayerSettingsMy.Difficulty.EASY]);
			PlayerPrefs.SetFloat(keyPrefix + "bestTimeMedium", currentLevel.bestTime[(int)PlayerSettingsMy.Difficulty.MEDIUM]);
			PlayerPrefs.SetFloat(keyPrefix + "bestTimeHard", currentLevel.bestTime[(int)PlayerSettingsMy.Difficulty.HARD]);
			
		}
		
	}
	
	public void Load()
	{
		InitLevels();
		
		for(int i = 0; i < currentLevelDescriptions.Count; i++)
		{
			LevelDescription currentLevel = currentLevelDescriptions[i];
			
			string keyPrefix = "level_" + i + "_";
			
			// Progress is read only when the easy unlock key exists, so a level that was never
			// saved keeps its inspector defaults.
			if(PlayerPrefs.HasKey(keyPrefix + "isUnlockedEasy"))
			{
				currentLevel.isUnlocked [(int)PlayerSettingsMy.Difficulty.EASY] = PlayerPrefs.GetInt(keyPrefix + "isUnlockedEasy") == 1 ? true : false;
				currentLevel.isUnlocked [(int)PlayerSettingsMy.Difficulty.MEDIUM] = PlayerPrefs.GetInt(keyPrefix + "isUnlockedMedium") == 1 ? true : false;
				currentLevel.isUnlocked [(int)PlayerSettingsMy.Difficulty.HARD] = PlayerPrefs.GetInt(keyPrefix + "isUnlockedHard") == 1 ? true : false;
				
				currentLevel.medal [(int)PlayerSettingsMy.Difficulty.EASY] = PlayerPrefs.GetInt(keyPrefix + "medalEasy");
				currentLevel.medal [(int)PlayerSettingsMy.Difficulty.MEDIUM] = PlayerPrefs.GetInt(keyPrefix + "medalMedium");
				currentLevel.medal [(int)PlayerSettingsMy.Difficulty.HARD] = PlayerPrefs.GetInt(keyPrefix + "medalHard");
				
				currentLevel.bestTime [(int)PlayerSettingsMy.Difficulty.EASY] = PlayerPrefs.GetFloat(keyPrefix + "bestTimeEasy");
				currentLevel.bestTime [(int)PlayerSettingsMy.Difficulty.MEDIUM] = PlayerPrefs.GetFloat(keyPrefix + "bestTimeMedium");
				currentLevel.bestTime [(int)PlayerSettingsMy.Difficulty.HARD] = PlayerPrefs.GetFloat(keyPrefix + "bestTimeHard");
				
			}
			
		}
		// Whatever was saved, the first level ends up open at every difficulty. The loop steps
		// from EASY to HARD by incrementing the enum, so it relies on the three values being 0, 1
		// and 2.
		for(PlayerSettingsMy.Difficulty difficulty = PlayerSettingsMy.Difficulty.EASY; difficulty <= PlayerSettingsMy.Difficulty.HARD; difficulty++)
		{
			currentLevelDescriptions[0].isUnlocked [(int)difficulty] = true;
		}
	}
	
	private void InitLevels()
	{
        if (currentLevelDescription == 1)
        {
            currentLevelDescriptions = levelDescriptions;
        }
        else if (currentLevelDescription == 2)
        {
            currentLevelDescriptions = levelDescriptions_2;
        }

		// Sorting by ascending id before the removal makes list position, and so the save keys,
		// follow id order; entries with a negative id are then dropped.
		currentLevelDescriptions.Sort(delegate(LevelDescription i1, LevelDescription i2) { return i1.id.CompareTo(i2.id); });
		currentLevelDescriptions.RemoveAll (item => item.id < 0);
	}
	
	public void Reset()
	{
		for(int i = 0; i < currentLevelDescriptions.Count; i++)
		{
			LevelDescription currentLevel = currentLevelDescriptions[i];
			for(PlayerSettingsMy.Difficulty difficulty = PlayerSettingsMy.Difficulty.EASY; difficulty <= PlayerSettingsMy.Difficulty.HARD; difficulty++)
			{
				// Only index 0 stays unlocked, and every medal and best time goes to 0.
				currentLevel.isUnlocked[(int)difficulty] = i == 0 ? true : false;
				
				currentLevel.medal[(int)difficulty] = 0;
				currentLevel.bestTime[(int)difficulty] = 0;
			}
		}
		
		// Outside final builds, everything is unlocked again before Save writes the result.
		if(!GlobalSettings.Instance.isFinal)
		{ 
			UnlockAll();
		}

		Save ();
	}
	
	// Level lock
	
	public void UnlockAll()
	{
		for(PlayerSettingsMy.Difficulty difficulty = PlayerSettingsMy.Difficulty.EASY; difficulty <= PlayerSettingsMy.Difficulty.HARD; difficulty++)
		{
			UnlockAll(difficulty);
		}
	}
	
	public void UnlockAll(PlayerSettingsMy.Difficulty difficulty)
	{
		for(int i = 0; i < currentLevelDescriptions.Count; i++)
		{
			LevelDescription currentLevel = currentLevelDescriptions[i];
			currentLevel.isUnlocked[(int)difficulty] = true;
		}
	}
	
	/// <summary>
	/// Medium and Hard open only when every level has a nonzero medal at the difficulty below. An
	/// empty list returns true.
	/// </summary>
	public bool IsDifficultyAvailable(PlayerSettingsMy.Difficulty difficulty)
	{
		if(difficulty == PlayerSettingsMy.Difficulty.EASY)
		{
			return true;
		}
		
		for(int i = 0; i < currentLevelDescriptions.Count; i++)
		{
			LevelDescription currentLevel = currentLevelDescriptions[i];
			// Checks the difficulty one step below: HARD (2) needs every medal[1] to be nonzero,
			// and MEDIUM (1) needs every medal[0].
			if(currentLevel.medal[(int)difficulty - 1] == 0)
			{
				return false;
			}
		}
		
		return true;
	}
	
	/*	TimeValue          float   value in seconds
	 *	ShowFraction       bool    whether or not to show fraction
	 *	FractionDecimals   float   number of fraction decimals
	 *
	 *	+ string   time text in format 00:00:00
	 */
	public static string FormatTime(float TimeValue, bool ShowFraction, float FractionDecimals = 2)
	{
		string time = "00:00:00";
		if(!ShowFraction)
		{
			time = "00:00";
		}
		
		if (TimeValue > 0)
		{
			TimeSpan t = TimeSpan.FromSeconds(TimeValue);
			
			// Minutes and Seconds are TimeSpan components, not totals, so whole hours drop out:
			// 3725 seconds shows minutes 02 and seconds 05.
			float minutes = t.Minutes;
			float seconds = t.Seconds;
			
			// Hundredths of a second: 65.37 gives about 37, so the full text is 01:05:37.
			float fractions = (TimeValue * 100) % 100;
			// Setting values of 99 or more to 0 keeps the two-digit field from rounding up to 100.
			if(fractions >= 99)
			{
				fractions = 0;
			}
			
			if(ShowFraction)
			{
				if(FractionDecimals == 2)
				{
					time = String.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fractions);
				}
				else
				{
					// Any other decimal setting prints the same hundredths count without zero
					// padding, so 5 appears as 5 rather than 05.
					time = String.Format("{0:00}:{1:00}:{2:0}", minutes, seconds, fractions);
				}
				
			} else {
				time = String.Format("{0:00}:{1:00}", minutes, seconds);
			}
			
		}
		
		return time;
	}
	
}
