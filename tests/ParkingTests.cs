/*
 * Checks the parking mode: the parking place's stay timer on level 3, the parking settings object
 * that attaches to the shared settings, and its levels manager's load, save, reset and version
 * handling. Reports counts "Parking Reached" lines in the captured console output, and MoveCar
 * puts the car at a z position; the tests treat the start and z 10 as inside the place and z -20
 * as outside.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Difficulty = PlayerSettingsMy.Difficulty;

public class ParkingTests : SceneTest
{
	int Reports { get { return output.ToString().Split('\n').Count(l => l.Trim() == "Parking Reached"); } }

	static Color PlaceColour { get { return Find("ParkingPlace1").GetComponent<Renderer>().material.color; } }

	static void MoveCar(float z) { Find("ParkingCar").transform.position = new Vector3(0, 0, z); }

	[Fact]
	public void ParkingLevelReportsFourSecondsInsideOnce()
	{
		StartLevel(3);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Find("ParkingLevel1") && !Find("ParkingLevel2"));
		// While the car is inside, the place shows this colour; outside it changes to the colour
		// checked after MoveCar(-20).
		Assert.Equal(new Color(0f, 155f / 255f, 1f, 120f / 255f), PlaceColour);
		Engine.Frames(150);
		// After 150 frames inside there is exactly one report, although the car never left.
		Assert.Equal(1, Reports);

		MoveCar(-20);
		Engine.Frame();
		Assert.Equal(new Color(1f, 155f / 255f, 0f, 120f / 255f), PlaceColour);
		// Leaving the place sets the stay timer back to 0.
		Assert.Equal(0f, Find<ParkingPlace>().stayTimer);
	}

	[Fact]
	public void LeavingEarlyStartsTheCountAgain()
	{
		StartLevel(3);
		MoveCar(-20);
		Engine.Frame();
		MoveCar(10);
		// 60 frames inside and then leaving restarts the count: 90 more frames are still not
		// enough, while 130 are.
		Engine.Frames(60);
		MoveCar(-20);
		Engine.Frame();
		MoveCar(10);
		Engine.Frames(90);
		Assert.Equal(0, Reports);
		Engine.Frames(40);
		Assert.Equal(1, Reports);
	}

	[Fact]
	public void ParkingSettingsJoinTheSettingsObjectAndStayOne()
	{
		Load("MainMenu");
		GlobalSettingsParking parking = GlobalSettingsParking.Instance;
		// The parking settings reuse the shared player settings and save manager, and their levels
		// manager sits on the shared settings object.
		Assert.Same(Settings.playerSettings, parking.playerSettings);
		Assert.Same(Settings.saveManager, parking.saveManager);
		Assert.Same(Settings.gameObject, parking.levelsManager.gameObject);
		Assert.Equal("Parking Game", parking.gameName);
		Load("MainMenu");
		// A second load keeps the same instance, and only one object holds it.
		Assert.Same(parking, GlobalSettingsParking.Instance);
		Assert.Single(Engine.Objects, o => o.GetComponent<GlobalSettingsParking>());
	}

	[Fact]
	public void ParkingSettingsAloneResetOldSavesAndToggleThePause()
	{
		Scenes.isFinal = true;
		// A saved version of 120, below 130, makes the parking settings clear progress on their
		// own once GlobalSettings is disabled.
		PlayerPrefs.SetInt("versionNumber", 120);
		Engine.Load("MainMenu");
		Settings.enabled = false;
		LevelsManagerParking levels = GlobalSettingsParking.Instance.levelsManager;
		levels.Load();
		levels.currentLevelDescriptions[0].medal[0] = 3;
		Engine.Frames(2);
		// The medal set after loading is cleared within two frames, the pref holds 0 and the
		// version is rewritten as 130.
		Assert.Equal(0, levels.currentLevelDescriptions[0].medal[0]);
		Assert.Equal(0, PlayerPrefs.GetInt("level_0_medalEasy", 3));
		Assert.Equal(130, PlayerPrefs.GetInt("versionNumber"));

		Engine.PressKey(KeyCode.F7);
		Engine.Frame();
		Assert.Equal(0f, Time.timeScale);
		Engine.PressKey(KeyCode.F7);
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);
	}

	static LevelDescription Level(int id) { return new LevelDescription { id = id, name = "Lot " + id }; }

	[Fact]
	public void ParkingLevelsLoadSortedKeepTheirLocksInAFinalBuildAndSaveResetAsTheRaceLevels()
	{
		Scenes.isFinal = true;
		PlayerPrefs.SetInt("versionNumber", 130);
		foreach (string d in new[] { "Easy", "Medium", "Hard" })
		{
			PlayerPrefs.SetInt("level_1_isUnlocked" + d, 0);
			PlayerPrefs.SetInt("level_1_medal" + d, 2);
			PlayerPrefs.SetFloat("level_1_bestTime" + d, 42f);
		}
		Engine.Load("MainMenu");
		LevelsManagerParking levels = GlobalSettingsParking.Instance.levelsManager;
		// Descriptions are given out of order with a negative id; Load drops id -1 and sorts the
		// rest to 1, 3.
		levels.levelDescriptions = new List<LevelDescription> { Level(3), Level(1), Level(-1) };
		levels.Load();
		Assert.Equal(new[] { 1, 3 }, levels.currentLevelDescriptions.Select(l => l.id));
		Assert.Equal(2, levels.GetLevelDescription(1).medal[(int)Difficulty.HARD]);
		Assert.Equal(42f, levels.GetLevelDescription(1).bestTime[0]);
		Engine.Frames(2);
		// In a final build the saved lock of level 1 is kept after the start frames.
		Assert.False(levels.GetLevelDescription(1).isUnlocked[0]);

		Assert.Null(levels.GetLevelDescription(2));
		Assert.True(levels.IsDifficultyAvailable(Difficulty.EASY));
		// MEDIUM needs an EASY medal on every level: level 1 has one from the prefs, so MEDIUM
		// opens as soon as level 0 gets one.
		Assert.False(levels.IsDifficultyAvailable(Difficulty.MEDIUM));
		levels.GetLevelDescription(0).medal[(int)Difficulty.EASY] = 3;
		Assert.True(levels.IsDifficultyAvailable(Difficulty.MEDIUM));
		levels.Save();
		Assert.Equal(3, PlayerPrefs.GetInt("level_0_medalEasy"));

		levels.Reset();
		// Reset leaves level 0 unlocked on difficulty index 2, relocks level 1 and clears the
		// saved medal.
		Assert.True(levels.GetLevelDescription(0).isUnlocked[2]);
		Assert.False(levels.GetLevelDescription(1).isUnlocked[0]);
		Assert.Equal(0, PlayerPrefs.GetInt("level_0_medalEasy", 3));
	}

	[Fact]
	public void FormatTimeShowsMinutesSecondsAndHundredths()
	{
		Assert.Equal("01:05:37", LevelsManagerParking.FormatTime(65.37f, true, 2));
		// With one fraction digit, 65.07 prints its fraction as 7.
		Assert.Equal("01:05:7", LevelsManagerParking.FormatTime(65.07f, true, 1));
		Assert.Equal("01:05", LevelsManagerParking.FormatTime(65.37f, false, 2));
		// A negative time prints as zeros, and 3725.5 s (1 h 2 min 5.5 s) prints as 02:05:50, with
		// the hours dropped.
		Assert.Equal("00:00:00", LevelsManager.FormatTime(-1f, true));
		Assert.Equal("02:05:50", LevelsManager.FormatTime(3725.5f, true));
	}
}
