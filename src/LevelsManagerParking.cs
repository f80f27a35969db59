/*
 * Picks one of two inspector lists as the active level list, sorts it by id and drops negative
 * ids. It then restores per-difficulty unlock flags, medals and best times from PlayerPrefs by
 * list position. GlobalSettingsParking.Awake calls Load, so the active list is ready before Start
 * trims it for demo builds and unlocks all levels outside final builds. Save writes the same keys,
 * Reset clears progress and saves, and FormatTime renders seconds as text.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LevelsManagerParking : MonoBehaviour
{
	public int currentLevel = 0;
    /// <summary>
    /// InitLevels acts only on 1 or 2; other values keep whichever list was already active.
    /// </summary>
    public int currentLevelDescription = 1; // 1 or 2
	public List<LevelDescription> levelDescriptions = new List<LevelDescription>();
	public List<LevelDescription> levelDescriptions_2 = new List<LevelDescription>();
	/// <summary>
	/// A reference to the chosen list, so in-place changes also alter levelDescriptions or
	/// levelDescriptions_2.
	/// </summary>
	public List<LevelDescription> currentLevelDescriptions;
	
	
	void Awake()
	{
	}
	
	void Start()
	{
		if(GlobalSettings.Instance.isDemo)
		{
			// Leaves the first two sorted levels and removes the rest.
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
		// An index at or past Count logs an error and returns null instead of throwing.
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
			// Keys use list position, so index 0 writes level_0_isUnlockedEasy through
			// level_0_bestTimeHard, nine keys per level.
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
			
			// Only levels with a saved easy unlock key are restored. The rest keep their inspector
			// values, and no level is force-unlocked here.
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

		// Sorting first makes positions, and so the save keys, follow ascending id; negative ids
		// are removed afterwards.
		currentLevelDescriptions.Sort(delegate(LevelDescription i1, LevelDescription i2) { return i1.id.CompareTo(i2.id); });		
		currentLevelDescriptions.RemoveAll(item => item.id < 0);
	}
	
	public void Reset()
	{
		for(int i = 0; i < currentLevelDescriptions.Count; i++)
		{
			LevelDescription currentLevel = currentLevelDescriptions[i];
			for(PlayerSettingsMy.Difficulty difficulty = PlayerSettingsMy.Difficulty.EASY; difficulty <= PlayerSettingsMy.Difficulty.HARD; difficulty++)
			{
				// The first level opens at every difficulty and all others close, while medals and
				// times return to 0.
				currentLevel.isUnlocked[(int)difficulty] = i == 0 ? true : false;
				
				currentLevel.medal[(int)difficulty] = 0;
				currentLevel.bestTime[(int)difficulty] = 0;
			}
		}
		
		// Outside final builds, unlock-all runs before the data is saved, so every saved unlock
		// flag is true.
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
	/// A harder difficulty needs a medal on every level at the difficulty below it. Easy is always
	/// open, and an empty list opens all difficulties.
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
			// MEDIUM (1) checks medal[0] and HARD (2) checks medal[1]; a single zero medal blocks
			// the difficulty.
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
	public static string FormatTime(float TimeValue, bool ShowFraction, float FractionDecimals)
	{
		string time = "00:00:00";
		if(!ShowFraction)
		{
			time = "00:00";
		}
		
		if (TimeValue > 0)
		{
			TimeSpan t = TimeSpan.FromSeconds(TimeValue);
			
			// TimeSpan components, not totals: 3725 seconds gives 02 minutes and 05 seconds.
			float minutes = t.Minutes;
			float seconds = t.Seconds;
			
			// Hundredths of a second: 12.5 gives 50 and the text 00:12:50.
			float fractions = (TimeValue * 100) % 100;
			// Zeroing values of 99 or more keeps rounding in the two-digit field from printing
			// 100.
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
					// Other settings print the same hundredths unpadded, so 0.07 seconds shows as
					// 00:00:7.
					time = String.Format("{0:00}:{1:00}:{2:0}", minutes, seconds, fractions);
				}
				
			} else {
				time = String.Format("{0:00}:{1:00}", minutes, seconds);
			}
			
		}
		
		return time;
	}
	
}
