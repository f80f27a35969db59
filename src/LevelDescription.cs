/*
 * Serializable data for one level: scene, display name, icons, night, reverse and weather flags,
 * race type, opponent and lap counts, plus progress arrays that the level managers fill at
 * runtime.
 */
using UnityEngine;

[System.Serializable]
public class LevelDescription
{
	public enum WeatherType { NORMAL, RAIN, SNOW };
	public enum RaceType { CIRCUIT, SPRINT, TIME_ATTACK, LAP_KNOCKOUT, SPEED_TRAP };
	
	public int id = 1;
	public string sceneName = string.Empty;
	public string name = string.Empty;
	
	public UIAtlas iconAtlas;
	public string iconName = string.Empty;
	public string iconNameNight = string.Empty;

    public bool isNightLevel = false;
	public bool isReversed = false;
	
	public WeatherType weatherType;
	public RaceType raceType;
	
	/// <summary>
	/// Each three-slot array is indexed by the int value of PlayerSettingsMy.Difficulty, from EASY
	/// at 0 to HARD at 2.
	/// </summary>
	[HideInInspector]
	public bool[] isUnlocked = new bool[3]{false,false,false};
	[HideInInspector]
	public float[] bestTime = new float[3]{0,0,0};
	[HideInInspector]
	public int[] medal = new int[3]{0,0,0};
	
	public int nrOfOpponents = 3;
	public int nrOfLaps = 2;

    private static int SortById (LevelDescription o1, LevelDescription o2)
	{
		return o1.id.CompareTo(o2.id);
	}
}
