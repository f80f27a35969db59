/*
 * Checks what the first MainMenu load does with saved progress: race levels and car paint read
 * from PlayerPrefs, parking levels, clearing of progress saved before version 130, and which panel
 * opens in a final build. SaveLevel writes one level's unlock flag, medal and best time for each
 * of the three difficulties, and each test calls it before Load.
 */
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
	static void SaveLevel(int index, int medal, float bestTime)
	{
		foreach (string d in new[] { "Easy", "Medium", "Hard" })
		{
			PlayerPrefs.SetInt("level_" + index + "_isUnlocked" + d, 1);
			PlayerPrefs.SetInt("level_" + index + "_medal" + d, medal);
			PlayerPrefs.SetFloat("level_" + index + "_bestTime" + d, bestTime);
		}
	}

	[Fact]
	public void MainMenuLoadsSavedProgressAndOpensMainMenu()
	{
		// Version 130 is written so the saved progress is not cleared.
		PlayerPrefs.SetInt("versionNumber", 130);
		SaveLevel(1, 2, 65.5f);
		PlayerPrefs.SetInt("carTextureID", 2);
		Load("MainMenu");

		LevelDescription level = Settings.levelsManager.GetLevelDescription(1);
		Assert.Equal(2, level.medal[0]);
		Assert.Equal(65.5f, level.bestTime[0]);
		// An EASY medal on every level opens MEDIUM but not HARD.
		foreach (LevelDescription each in Settings.levelsManager.currentLevelDescriptions)
			each.medal[0] = 1;
		Assert.True(Settings.levelsManager.IsDifficultyAvailable(PlayerSettingsMy.Difficulty.MEDIUM));
		Assert.False(Settings.levelsManager.IsDifficultyAvailable(PlayerSettingsMy.Difficulty.HARD));
		Assert.Equal(2, Settings.playerSettings.carTextureID);
		Assert.Equal(MenuManager.MenuState.MAIN_MENU, State);
		Assert.Single(MenuManager.Instance.gamePanels, p => p.gameObject.activeSelf);
		Assert.Equal("Main Menu", Text("Title"));
	}

	[Fact]
	public void ParkingSettingsLoadTheirOwnLevelsAndOpenThem()
	{
		PlayerPrefs.SetInt("versionNumber", 130);
		SaveLevel(0, 3, 40f);
		// The hard unlock is saved as 0, yet the test expects every difficulty of the parking
		// level unlocked.
		PlayerPrefs.SetInt("level_0_isUnlockedHard", 0);
		Load("MainMenu");

		LevelDescription level = GlobalSettingsParking.Instance.levelsManager.GetCurrentLevel();
		Assert.Equal("City Parking", level.name);
		Assert.Equal(3, level.medal[0]);
		Assert.All(level.isUnlocked, Assert.True);
	}

	[Fact]
	public void VersionResetClearsProgressSavedBefore130()
	{
		Scenes.isFinal = true;
		// Version 120 in a final build clears progress: the medal and the unlock go, the version
		// becomes 130 and the pref is reset.
		PlayerPrefs.SetInt("versionNumber", 120);
		SaveLevel(1, 2, 65.5f);
		Load("MainMenu");

		LevelDescription level = Settings.levelsManager.GetLevelDescription(1);
		Assert.Equal(0, level.medal[0]);
		Assert.False(level.isUnlocked[0]);
		Assert.Equal(130, PlayerPrefs.GetInt("versionNumber"));
		Assert.Equal(0, PlayerPrefs.GetInt("level_1_medalEasy"));
	}

	[Fact]
	public void FinalBuildOpensPreloaderFirstThenLevelSelectAfterATrack()
	{
		Scenes.isFinal = true;
		Load("MainMenu");
		// A final build opens on the preloader with the sponsor panel hidden.
		Assert.Equal(MenuManager.MenuState.PRELOADER, State);
		Assert.False(MenuManager.Instance.sponsorPanel.gameObject.activeSelf);

		GlobalSettings settings = Settings;
		// After a track, the next load opens level select and keeps the same settings object.
		settings.playerSettings.wasInTrackScene = true;
		Load("MainMenu");
		Assert.Same(settings, Settings);
		Assert.Equal(MenuManager.MenuState.LEVEL_SELECT, State);
	}
}
